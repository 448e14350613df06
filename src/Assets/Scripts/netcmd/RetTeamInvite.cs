/*
 * Protobuf-net reply naming a LeaderId as a 64-bit varint and an InvName string under fields 1 and
 * 2. Each is omitted while it equals its default of 0 or empty.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamInvite")]
	public class RetTeamInvite : global::ProtoBuf.IExtensible
	{
		public RetTeamInvite() {}

		private ulong _LeaderId = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong LeaderId
		{
			get { return _LeaderId; }
			set { _LeaderId = value; }
		}
		/// <summary>
		/// Starts as an empty string, so a reply without field 2 gives an empty name rather than
		/// null.
		/// </summary>
		private string _InvName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"InvName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string InvName
		{
			get { return _InvName; }
			set { _InvName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

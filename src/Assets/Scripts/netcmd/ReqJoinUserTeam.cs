/*
 * Protobuf-net request carrying one 64-bit LeaderId as a varint under field 1. A value of 0 equals
 * the default and is not written, so a reader of an empty message gets 0.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqJoinUserTeam")]
	public class ReqJoinUserTeam : global::ProtoBuf.IExtensible
	{
		public ReqJoinUserTeam() {}

		private ulong _LeaderId = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong LeaderId
		{
			get { return _LeaderId; }
			set { _LeaderId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

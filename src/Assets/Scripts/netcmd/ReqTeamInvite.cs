/*
 * Protobuf-net request pairing an invite type number with a repeated list of 64-bit ids.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTeamInvite")]
	public class ReqTeamInvite : global::ProtoBuf.IExtensible
	{
		public ReqTeamInvite() {}

		private uint _InvType = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"InvType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint InvType
		{
			get { return _InvType; }
			set { _InvType = value; }
		}
		/// <summary>
		/// Read-only list, filled with Add. With no packed option set, each id is written as its
		/// own varint entry under field 2; an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _Ids = new global::System.Collections.Generic.List<ulong>();
		[global::ProtoBuf.ProtoMember(2, Name=@"Ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<ulong> Ids
		{
			get { return _Ids; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

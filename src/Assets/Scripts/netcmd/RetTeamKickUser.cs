/*
 * Protobuf-net reply with one 64-bit Id under field 1 as a varint. An Id of 0 equals the default
 * and is not written, so an empty message reads as 0.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamKickUser")]
	public class RetTeamKickUser : global::ProtoBuf.IExtensible
	{
		public RetTeamKickUser() {}

		private ulong _Id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

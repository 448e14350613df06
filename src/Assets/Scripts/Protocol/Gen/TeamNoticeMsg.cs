/*
 * Protobuf-net message that holds only a player id. An id of 0 equals the default, so it is not
 * written, and a reader of the empty message sees playerid 0.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamNoticeMsg")]
	public class TeamNoticeMsg : global::ProtoBuf.IExtensible
	{
		public TeamNoticeMsg() {}

		private ulong _playerid = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

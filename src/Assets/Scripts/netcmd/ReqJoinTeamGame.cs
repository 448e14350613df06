/*
 * Protobuf-net request carrying a single RoomId as an unsigned varint under field 1. A RoomId of 0
 * equals the default and is left out of the output.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqJoinTeamGame")]
	public class ReqJoinTeamGame : global::ProtoBuf.IExtensible
	{
		public ReqJoinTeamGame() {}

		private uint _RoomId = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RoomId
		{
			get { return _RoomId; }
			set { _RoomId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

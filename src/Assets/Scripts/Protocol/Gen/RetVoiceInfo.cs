/*
 * Defines the protobuf-net message RetVoiceInfo, pairing a uint RoomId with a string Address.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetVoiceInfo")]
	public class RetVoiceInfo : global::ProtoBuf.IExtensible
	{
		public RetVoiceInfo() {}

		private uint _RoomId = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RoomId
		{
			get { return _RoomId; }
			set { _RoomId = value; }
		}
		/// <summary>
		/// Address is a length-prefixed UTF-8 string. It starts empty and an empty value is omitted
		/// on write, so the decoded Address is empty when the sender left it out.
		/// </summary>
		private string _Address = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net notice with a numeric MsgType and a Text string. Each is left out while it equals
 * its default of 0 or an empty string.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetMaintainNotice")]
	public class RetMaintainNotice : global::ProtoBuf.IExtensible
	{
		public RetMaintainNotice() {}

		private uint _MsgType = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"MsgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint MsgType
		{
			get { return _MsgType; }
			set { _MsgType = value; }
		}
		/// <summary>
		/// Starts empty rather than null, so a notice without field 2 gives an empty Text.
		/// </summary>
		private string _Text = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

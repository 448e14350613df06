/*
 * Defines the protobuf-net message MsgSceneChat, pairing a ulong Id with a string Msg.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSceneChat")]
	public class MsgSceneChat : global::ProtoBuf.IExtensible
	{
		public MsgSceneChat() {}

		private ulong _Id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		/// <summary>
		/// Msg is written as length-prefixed UTF-8. An empty string equals the default and is
		/// skipped, so when the field is absent the decoded Msg is empty rather than null.
		/// </summary>
		private string _Msg = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Msg
		{
			get { return _Msg; }
			set { _Msg = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

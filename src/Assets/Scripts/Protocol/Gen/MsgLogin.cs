/*
 * Defines the protobuf-net message MsgLogin with name, key and IsUdp at tags 1 to 3, all optional.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgLogin")]
	public class MsgLogin : global::ProtoBuf.IExtensible
	{
		public MsgLogin() {}

		/// <summary>
		/// Strings start as empty rather than null, matching the DefaultValue of "". An empty
		/// string is therefore not written, and a missing field reads back as empty.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _key = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// False is the default, so only a true IsUdp adds bytes to the message.
		/// </summary>
		private bool _IsUdp = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsUdp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsUdp
		{
			get { return _IsUdp; }
			set { _IsUdp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

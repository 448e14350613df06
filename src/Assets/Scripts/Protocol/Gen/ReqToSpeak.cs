/*
 * Defines the field-less protobuf-net message ReqToSpeak; an instance encodes to zero bytes unless
 * it carries extension fields.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqToSpeak")]
	public class ReqToSpeak : global::ProtoBuf.IExtensible
	{
		public ReqToSpeak() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

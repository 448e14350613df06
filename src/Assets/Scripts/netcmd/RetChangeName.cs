/*
 * Protobuf-net reply with no fields. An encoded instance is empty, and any fields it receives are
 * kept in its extension object.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChangeName")]
	public class RetChangeName : global::ProtoBuf.IExtensible
	{
		public RetChangeName() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net reply without fields of its own. Its encoding is empty, and any received fields are
 * held in the extension object.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDissolveTeam")]
	public class RetDissolveTeam : global::ProtoBuf.IExtensible
	{
		public RetDissolveTeam() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

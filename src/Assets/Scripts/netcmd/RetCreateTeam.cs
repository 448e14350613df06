/*
 * Protobuf-net reply that declares no fields. It encodes to zero bytes, and unknown incoming
 * fields go to its extension object.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCreateTeam")]
	public class RetCreateTeam : global::ProtoBuf.IExtensible
	{
		public RetCreateTeam() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

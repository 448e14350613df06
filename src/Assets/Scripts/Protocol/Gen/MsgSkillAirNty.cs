/*
 * Defines the protobuf-net message MsgSkillAirNty, which has no fields, so an instance encodes to
 * zero bytes apart from any stored extension fields.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSkillAirNty")]
	public class MsgSkillAirNty : global::ProtoBuf.IExtensible
	{
		public MsgSkillAirNty() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

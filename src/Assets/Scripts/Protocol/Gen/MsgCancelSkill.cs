/*
 * Defines the protobuf-net message MsgCancelSkill with a single optional skillid at tag 1. A
 * skillid of 0 equals the default and is left off the wire, so such a message encodes to no bytes.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgCancelSkill")]
	public class MsgCancelSkill : global::ProtoBuf.IExtensible
	{
		public MsgCancelSkill() {}

		private uint _skillid = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint skillid
		{
			get { return _skillid; }
			set { _skillid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Defines the protobuf-net message MsgSNKSpeedUp with one optional bool IsOn at tag 1. An instance
 * with IsOn false encodes to zero bytes, and one with IsOn true encodes to two bytes: a tag byte
 * and a value byte.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSNKSpeedUp")]
	public class MsgSNKSpeedUp : global::ProtoBuf.IExtensible
	{
		public MsgSNKSpeedUp() {}

		private bool _IsOn = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"IsOn", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsOn
		{
			get { return _IsOn; }
			set { _IsOn = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net reply holding one RetCode as an unsigned varint under field 1. A code of 0 equals
 * the default, so it is not written and reads back as 0.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetErrorCmd")]
	public class RetErrorCmd : global::ProtoBuf.IExtensible
	{
		public RetErrorCmd() {}

		private uint _RetCode = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RetCode
		{
			get { return _RetCode; }
			set { _RetCode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

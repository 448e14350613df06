/*
 * Defines the protobuf-net message MsgSkillCDNty with a float CD and a uint SkillIndex.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSkillCDNty")]
	public class MsgSkillCDNty : global::ProtoBuf.IExtensible
	{
		public MsgSkillCDNty() {}

		/// <summary>
		/// CD is a four-byte FixedSize float, so fractional values keep single precision.
		/// </summary>
		private float _CD = default(float);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CD", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float CD
		{
			get { return _CD; }
			set { _CD = value; }
		}
		/// <summary>
		/// SkillIndex 0 is the default and is not written, so a receiver reads index 0 both when 0
		/// was sent and when the field was left out.
		/// </summary>
		private uint _SkillIndex = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SkillIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint SkillIndex
		{
			get { return _SkillIndex; }
			set { _SkillIndex = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

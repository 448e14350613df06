/*
 * Defines the protobuf-net message MsgSkillHitNty with SkillID, Uid and BallType.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSkillHitNty")]
	public class MsgSkillHitNty : global::ProtoBuf.IExtensible
	{
		public MsgSkillHitNty() {}

		/// <summary>
		/// The tags here differ from MsgBufEffectNty, where Uid is tag 1 and SkillID tag 2. Here
		/// the order is reversed and BallType is tag 3 rather than 4, so neither message can be
		/// decoded as the other despite the shared field names.
		/// </summary>
		private uint _SkillID = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint SkillID
		{
			get { return _SkillID; }
			set { _SkillID = value; }
		}
		private ulong _Uid = default(ulong);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong Uid
		{
			get { return _Uid; }
			set { _Uid = value; }
		}
		/// <summary>
		/// BallType is an unsigned varint, and a value of 0 is left out.
		/// </summary>
		private uint _BallType = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"BallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BallType
		{
			get { return _BallType; }
			set { _BallType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

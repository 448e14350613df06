/*
 * Defines the protobuf-net message MsgBufEffectNty, carrying Uid, SkillID, BufType, BallType, a
 * float BufTime and Flag. Each property is a plain get/set wrapper over a backing field, and
 * protobuf-net reads and writes the properties by their tag numbers. All six fields are optional
 * with zero defaults, so a field left at zero is not written and reads back as zero when absent.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgBufEffectNty")]
	public class MsgBufEffectNty : global::ProtoBuf.IExtensible
	{
		public MsgBufEffectNty() {}

		private ulong _Uid = default(ulong);
		/// <summary>
		/// Tag 1 with TwosComplement is written as a plain varint. The tag number, not the property
		/// name, identifies the field on the wire, so renumbering a member breaks compatibility
		/// with the peer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong Uid
		{
			get { return _Uid; }
			set { _Uid = value; }
		}
		private uint _SkillID = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint SkillID
		{
			get { return _SkillID; }
			set { _SkillID = value; }
		}
		private uint _BufType = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"BufType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BufType
		{
			get { return _BufType; }
			set { _BufType = value; }
		}
		private uint _BallType = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"BallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BallType
		{
			get { return _BallType; }
			set { _BallType = value; }
		}
		private float _BufTime = default(float);
		/// <summary>
		/// FixedSize makes the float take four bytes on the wire rather than a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"BufTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float BufTime
		{
			get { return _BufTime; }
			set { _BufTime = value; }
		}
		private uint _Flag = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Flag
		{
			get { return _Flag; }
			set { _Flag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

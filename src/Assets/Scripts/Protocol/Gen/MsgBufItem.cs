/*
 * Defines the protobuf-net message MsgBufItem, the entry type of the Bufs list in MsgPlayerBall,
 * with SkillID, buftype, balltype and a float LeftTime; every field is optional and zero by
 * default.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgBufItem")]
	public class MsgBufItem : global::ProtoBuf.IExtensible
	{
		public MsgBufItem() {}

		private uint _SkillID = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint SkillID
		{
			get { return _SkillID; }
			set { _SkillID = value; }
		}
		private uint _buftype = default(uint);
		/// <summary>
		/// The lower-case names buftype and balltype are also the contract names. Only the tag
		/// numbers are encoded in the binary format, so renaming the C# property alone leaves the
		/// bytes unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buftype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint buftype
		{
			get { return _buftype; }
			set { _buftype = value; }
		}
		private uint _balltype = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"balltype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint balltype
		{
			get { return _balltype; }
			set { _balltype = value; }
		}
		private float _LeftTime = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"LeftTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float LeftTime
		{
			get { return _LeftTime; }
			set { _LeftTime = value; }
		}
		/// <summary>
		/// protobuf-net creates this store lazily to hold fields whose tags this class does not
		/// declare, so they survive a read-then-write round trip; it stays null until such a field
		/// arrives or createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

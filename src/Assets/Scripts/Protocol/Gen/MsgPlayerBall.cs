/*
 * Defines the protobuf-net message MsgPlayerBall, a list of which MsgLoginResult carries. Each
 * entry is identified by id and own and has float x, y and angle, the uint counters level,
 * animalsize, hp and water, an area given as a FloorType plus areaId, and a repeated Bufs list of
 * MsgBufItem. Every scalar is optional: a value equal to its default is omitted when written and
 * restored from the default when absent.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgPlayerBall")]
	public class MsgPlayerBall : global::ProtoBuf.IExtensible
	{
		public MsgPlayerBall() {}

		private uint _id = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// own is a ulong while id is a uint, so they cover different ranges; own has the same
		/// width as the id fields of MsgLoginResult and MsgPlayerSnap.
		/// </summary>
		private ulong _own = default(ulong);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"own", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong own
		{
			get { return _own; }
			set { _own = value; }
		}
		/// <summary>
		/// x, y and angle are FixedSize, so each costs four bytes plus its tag whenever it is
		/// nonzero.
		/// </summary>
		private float _x = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		private float _y = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		private float _angle = default(float);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"angle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float angle
		{
			get { return _angle; }
			set { _angle = value; }
		}
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _animalsize = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"animalsize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint animalsize
		{
			get { return _animalsize; }
			set { _animalsize = value; }
		}
		private uint _hp = default(uint);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private uint _water = default(uint);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"water", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint water
		{
			get { return _water; }
			set { _water = value; }
		}
		/// <summary>
		/// The default is the named member FloorTypeLand, and the field initializer and
		/// DefaultValue must name the same member. Otherwise a value equal to DefaultValue is
		/// dropped on write while the reader starts from the initializer, and the two ends
		/// disagree. The enum travels as the varint of its numeric value.
		/// </summary>
		private usercmd.FloorType _areaType = usercmd.FloorType.FloorTypeLand;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"areaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(usercmd.FloorType.FloorTypeLand)]
		public usercmd.FloorType areaType
		{
			get { return _areaType; }
			set { _areaType = value; }
		}
		private uint _areaId = default(uint);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint areaId
		{
			get { return _areaId; }
			set { _areaId = value; }
		}
		/// <summary>
		/// Buf entries are appended in place during reading, so the list keeps the order in which
		/// they came off the wire. An object with no bufs writes no tag-12 bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.MsgBufItem> _Bufs = new global::System.Collections.Generic.List<usercmd.MsgBufItem>();
		[global::ProtoBuf.ProtoMember(12, Name=@"Bufs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.MsgBufItem> Bufs
		{
			get { return _Bufs; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * protobuf-net message BallMove: id and ballType as varint uints, x, y and angle as fixed 32-bit
 * floats, and nx and ny as signed ints, at tags 1 through 7.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BallMove")]
	public class BallMove : global::ProtoBuf.IExtensible
	{
		public BallMove() {}

		private uint _id = default(uint);
		/// <summary>
		/// Tag numbers identify fields on the wire and must stay stable; a value equal to the
		/// DefaultValue of 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _ballType = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ballType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint ballType
		{
			get { return _ballType; }
			set { _ballType = value; }
		}
		private float _x = default(float);
		/// <summary>
		/// FixedSize writes each float as four bytes whatever its value.
		/// </summary>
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
		private int _nx = default(int);
		/// <summary>
		/// TwosComplement on int is plain varint: 5 takes one byte, while any negative value takes
		/// ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nx
		{
			get { return _nx; }
			set { _nx = value; }
		}
		private int _ny = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ny", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ny
		{
			get { return _ny; }
			set { _ny = value; }
		}
		/// <summary>
		/// Storage for unknown fields kept across deserialize and serialize.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

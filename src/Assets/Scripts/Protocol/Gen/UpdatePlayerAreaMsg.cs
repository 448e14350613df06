/*
 * Protobuf-net message pairing an id with an area type and an area id. All three fields are
 * optional varints; any that equals its default is not written, and a reader fills it back from
 * its initializer.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdatePlayerAreaMsg")]
	public class UpdatePlayerAreaMsg : global::ProtoBuf.IExtensible
	{
		public UpdatePlayerAreaMsg() {}

		private uint _id = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The initial value is FloorTypeLand rather than the enum's zero value, and the
		/// DefaultValue below matches it, so a message without field 2 decodes as FloorTypeLand.
		/// </summary>
		private usercmd.FloorType _areaType = usercmd.FloorType.FloorTypeLand;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"areaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(usercmd.FloorType.FloorTypeLand)]
		public usercmd.FloorType areaType
		{
			get { return _areaType; }
			set { _areaType = value; }
		}
		private uint _areaId = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint areaId
		{
			get { return _areaId; }
			set { _areaId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

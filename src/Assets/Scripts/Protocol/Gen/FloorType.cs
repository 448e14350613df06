/*
 * protobuf enum of floor kinds, wire values 0 through 4.
 */
namespace usercmd
{
	[global::ProtoBuf.ProtoContract(Name=@"FloorType")]
	public enum FloorType
	{
		/// <summary>
		/// The ProtoEnum Value is the wire number; reordering members keeps it, changing it breaks
		/// compatibility.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"FloorTypeLand", Value=0)]
		FloorTypeLand = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"FloorTypeHole", Value=1)]
		FloorTypeHole = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"FloorTypeIsland", Value=2)]
		FloorTypeIsland = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"FloorTypeRiver", Value=3)]
		FloorTypeRiver = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"FloorTypeRiver2", Value=4)]
		FloorTypeRiver2 = 4
	}
}

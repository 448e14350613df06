/*
 * protobuf enum MapObjectConfigType, declared with no values.
 */
namespace usercmd
{
	[global::ProtoBuf.ProtoContract(Name=@"MapObjectConfigType")]
	public enum MapObjectConfigType
	{
	}
}

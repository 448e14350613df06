/// <summary>
/// Defines the protobuf-net enum PlayerStatus, outside the usercmd namespace, mapping four named
/// states to wire values 0 to 3.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"PlayerStatus")]
public enum PlayerStatus
{
	[global::ProtoBuf.ProtoEnum(Name=@"Offline", Value=0)]
	Offline = 0,
	[global::ProtoBuf.ProtoEnum(Name=@"Playing", Value=1)]
	Playing = 1,
	[global::ProtoBuf.ProtoEnum(Name=@"GAMEING", Value=2)]
	GAMEING = 2,
	[global::ProtoBuf.ProtoEnum(Name=@"GAMEING_CAMP", Value=3)]
	GAMEING_CAMP = 3
}

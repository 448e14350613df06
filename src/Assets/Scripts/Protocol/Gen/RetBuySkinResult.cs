/*
 * Defines the protobuf-net enum RetBuySkinResult with four result codes, 0 to 3. Their Value
 * attributes fix the numbers sent on the wire, and RetBuySkinResult_Ok is 0.
 */
namespace usercmd
{
	[global::ProtoBuf.ProtoContract(Name=@"RetBuySkinResult")]
	public enum RetBuySkinResult
	{
		[global::ProtoBuf.ProtoEnum(Name=@"RetBuySkinResult_Ok", Value=0)]
		RetBuySkinResult_Ok = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"RetBuySkinResult_ParamError", Value=1)]
		RetBuySkinResult_ParamError = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"RetBuySkinResult_MoneyNotGold", Value=2)]
		RetBuySkinResult_MoneyNotGold = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"RetBuySkinResult_AlreadyBought", Value=3)]
		RetBuySkinResult_AlreadyBought = 3
	}
}

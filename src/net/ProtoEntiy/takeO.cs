/*
 * Protobuf-net messages for exchange card data. ExchangeCardData holds four required uints,
 * CardId, LeftNum, BeginTm and EndTm, at tags 1 to 4. ExchangeDataList wraps a repeated list of
 * them at tag 1. Decoding a list creates one ExchangeCardData per element and adds it to the
 * get-only Datas list.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ExchangeCardData")]
	public class ExchangeCardData : IExtensible
	{
		private uint _CardId;
		private uint _LeftNum;
		/// <summary>
		/// BeginTm and EndTm are plain uints with no conversion here, so whatever unit the sender
		/// uses passes through unchanged. Each is sent even when 0 because both are required.
		/// </summary>
		private uint _BeginTm;
		private uint _EndTm;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="CardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint CardId
		{
			get { return _CardId;}
			set { _CardId = value;}
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="LeftNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint LeftNum
		{
			get { return _LeftNum;}
			set { _LeftNum = value;}
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="BeginTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint BeginTm
		{
			get { return _BeginTm;}
			set { _BeginTm = value;}
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="EndTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint EndTm
		{
			get { return _EndTm;}
			set { _EndTm = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ExchangeDataList")]
	public class ExchangeDataList : IExtensible
	{
		private IExtension extensionObject;
		
		    /// <summary>
		    /// Entries keep wire order, so Datas[0] is the first element that was read. An empty
		    /// list is written as nothing and reads back empty, never null.
		    /// </summary>
		    private readonly List<ExchangeCardData> _Datas = new List<ExchangeCardData>();
		    [global::ProtoBuf.ProtoMember(1, Name="Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<ExchangeCardData> Datas
		    {
		    	get { return this._Datas;}
		    }
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

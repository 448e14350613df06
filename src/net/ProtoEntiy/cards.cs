/*
 * Two protobuf-net reply messages built around repeated card lists. RetMsgCardList carries
 * CardData at tag 1 and UnLockData at tag 2. RetRecipeComp carries a required uint Ret at tag 1
 * followed by CardData at tag 2. The lists are get-only, so deserializing fills them in place and
 * leaves them empty but non-null when no elements arrive.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgCardList")]
	public class RetMsgCardList : IExtensible
	{
		private IExtension extensionObject;
		
		    private readonly List<CardData> _cdlist = new List<CardData>();
		    [global::ProtoBuf.ProtoMember(1, Name="cdlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<CardData> cdlist
		    {
		    	get { return this._cdlist;}
		    }
		
		    private readonly List<UnLockData> _udlist = new List<UnLockData>();
		    [global::ProtoBuf.ProtoMember(2, Name="udlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<UnLockData> udlist
		    {
		    	get { return this._udlist;}
		    }
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetRecipeComp")]
	public class RetRecipeComp : IExtensible
	{
		private uint _Ret;
		private IExtension extensionObject;
		
		    /// <summary>
		    /// This list is declared before Ret but tagged 2. protobuf-net writes members in tag
		    /// order, so Ret still goes out first.
		    /// </summary>
		    private readonly List<CardData> _cdlist = new List<CardData>();
		    [global::ProtoBuf.ProtoMember(2, Name="cdlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<CardData> cdlist
		    {
		    	get { return this._cdlist;}
		    }
		
		/// <summary>
		/// IsRequired true means Ret is written even when it is 0, instead of being dropped as a
		/// default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Ret
		{
			get { return _Ret;}
			set { _Ret = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

/*
 * Protobuf-net messages for equipment and material data. MsgEquInfo describes one equipment item
 * by four required uints, MsgResInfo pairs a Baseid with a Num, and RetMsgEquList carries repeated
 * lists of both. RetMsgEquLevUp and RetMsgEquOnOff each return only a required uint Ret. Decoding
 * a RetMsgEquList builds one MsgEquInfo or MsgResInfo per repeated element and adds it to the
 * matching get-only list. Every class keeps unknown fields in its own extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace usercmd
{	
	// 装备
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgEquInfo")]
	public class MsgEquInfo : IExtensible
	{
		/// <summary>
		/// These fields have no DefaultValue and no initializer, so all four start at 0. Because
		/// each is marked required, each is written on every send, zeros included.
		/// </summary>
		private uint _Baseid;
		private uint _Level;
		private uint _Process;
		private uint _State;
		private IExtension extensionObject;
		
		/// <summary>
		/// Tag 1 is a varint. A Baseid of 1 costs one tag byte plus one value byte, and values up
		/// to 127 stay at one value byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Baseid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Baseid
		{
			get { return _Baseid;}
			set { _Baseid = value;}
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Level
		{
			get { return _Level;}
			set { _Level = value;}
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Process
		{
			get { return _Process;}
			set { _Process = value;}
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint State
		{
			get { return _State;}
			set { _State = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	// 材料
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgResInfo")]
	public class MsgResInfo : IExtensible
	{
		private uint _Baseid;
		/// <summary>
		/// Num at tag 2 is required, so it is written as a varint even when 0.
		/// </summary>
		private uint _Num;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Baseid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Baseid
		{
			get { return _Baseid;}
			set { _Baseid = value;}
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Num
		{
			get { return _Num;}
			set { _Num = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	// 回复装备信息
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgEquList")]
	public class RetMsgEquList : IExtensible
	{
		private IExtension extensionObject;
		
		    /// <summary>
		    /// Equlist and Reslist are separate repeated fields at tags 1 and 2. Items of either
		    /// list may be interleaved on the wire and still land in the right list, because each
		    /// is routed by its tag.
		    /// </summary>
		    private readonly List<MsgEquInfo> _Equlist = new List<MsgEquInfo>();
		    [global::ProtoBuf.ProtoMember(1, Name="Equlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<MsgEquInfo> Equlist
		    {
		    	get { return this._Equlist;}
		    }
		
		    private readonly List<MsgResInfo> _Reslist = new List<MsgResInfo>();
		    [global::ProtoBuf.ProtoMember(2, Name="Reslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<MsgResInfo> Reslist
		    {
		    	get { return this._Reslist;}
		    }
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgEquLevUp")]
	public class RetMsgEquLevUp : IExtensible
	{
		private uint _Ret;
		private IExtension extensionObject;
		
		/// <summary>
		/// Ret is the whole reply. Because it is required, a 0 is still sent as tag 1 with value 0
		/// instead of being dropped.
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgEquOnOff")]
	public class RetMsgEquOnOff : IExtensible
	{
		private uint _Ret;
		private IExtension extensionObject;
		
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

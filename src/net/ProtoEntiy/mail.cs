/*
 * Protobuf-net reply messages for mail. Three list replies each carry one repeated Datas field at
 * tag 1, holding FriMailData, SysMailData or ReqMailData. Eight replies carry just a required uint
 * Ret at tag 1, and RetMsgGetMailState carries four required bools at tags 1 to 4. The list
 * replies are filled by appending decoded items to their get-only lists. The Ret replies and the
 * state reply are written in full on every send because each of their fields is required. Every
 * class keeps unrecognized fields in its own extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgFriMailList")]
	public class RetMsgFriMailList : IExtensible
	{
		private IExtension extensionObject;
		
		    /// <summary>
		    /// The three Datas lists share a name and a tag but not an item type. The same bytes
		    /// decoded as RetMsgFriMailList or as RetMsgSysMailList go through different item
		    /// contracts, so the caller must pick the class that matches the reply.
		    /// </summary>
		    private readonly List<FriMailData> _Datas = new List<FriMailData>();
		    [global::ProtoBuf.ProtoMember(1, Name="Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<FriMailData> Datas
		    {
		    	get { return this._Datas;}
		    }
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgSysMailList")]
	public class RetMsgSysMailList : IExtensible
	{
		private IExtension extensionObject;
		
		    /// <summary>
		    /// An empty list writes nothing for tag 1, so an empty reply encodes to zero bytes and
		    /// decodes back to an empty, non-null list.
		    /// </summary>
		    private readonly List<SysMailData> _Datas = new List<SysMailData>();
		    [global::ProtoBuf.ProtoMember(1, Name="Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<SysMailData> Datas
		    {
		    	get { return this._Datas;}
		    }
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgReqMailList")]
	public class RetMsgReqMailList : IExtensible
	{
		private IExtension extensionObject;
		
		    /// <summary>
		    /// Only a getter is exposed, so callers change the contents with Clear and Add on this
		    /// instance. The list reference itself cannot change.
		    /// </summary>
		    private readonly List<ReqMailData> _Datas = new List<ReqMailData>();
		    [global::ProtoBuf.ProtoMember(1, Name="Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<ReqMailData> Datas
		    {
		    	get { return this._Datas;}
		    }
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgReadMail")]
	public class RetMsgReadMail : IExtensible
	{
		/// <summary>
		/// This is a required field with no DefaultValue. A Ret of 0 is written as two bytes, tag
		/// then value, so the reader always receives it rather than falling back to a default.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgDelMail")]
	public class RetMsgDelMail : IExtensible
	{
		/// <summary>
		/// This has the same shape as RetMsgReadMail. The two are told apart only by which class
		/// the caller decodes into, not by anything in the bytes.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgRecvMail")]
	public class RetMsgRecvMail : IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgQuickRecvMail")]
	public class RetMsgQuickRecvMail : IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgQuickRecvSysMail")]
	public class RetMsgQuickRecvSysMail : IExtensible
	{
		/// <summary>
		/// The quick-receive replies for friend and system mail are separate classes with identical
		/// layout. A Ret of 300 encodes as 08 AC 02 in either one.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgDelAllSysMail")]
	public class RetMsgDelAllSysMail : IExtensible
	{
		/// <summary>
		/// The delete-all replies likewise hold only Ret, and no field in the message reports how
		/// many mails were affected.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgUpdateReqMail")]
	public class RetMsgUpdateReqMail : IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgDelAllReqMail")]
	public class RetMsgDelAllReqMail : IExtensible
	{
		/// <summary>
		/// The request-mail replies, for update and for delete-all, follow the same single-Ret
		/// layout as the system-mail ones above.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetMsgGetMailState")]
	public class RetMsgGetMailState : IExtensible
	{
		/// <summary>
		/// All four flags are required, so each is sent even when false. A reply with every flag
		/// false still encodes to eight bytes, two per field.
		/// </summary>
		private bool _Friend_UnRead;
		private bool _SysMail_UnRead;
		private bool _Request_UnRead;
		/// <summary>
		/// The four flags are independent of each other, and any combination can arrive in one
		/// reply.
		/// </summary>
		private bool _ForbidApply_State;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Friend_UnRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool Friend_UnRead
		{
			get { return _Friend_UnRead;}
			set { _Friend_UnRead = value;}
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="SysMail_UnRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool SysMail_UnRead
		{
			get { return _SysMail_UnRead;}
			set { _SysMail_UnRead = value;}
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Request_UnRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool Request_UnRead
		{
			get { return _Request_UnRead;}
			set { _Request_UnRead = value;}
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="ForbidApply_State", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool ForbidApply_State
		{
			get { return _ForbidApply_State;}
			set { _ForbidApply_State = value;}
		}
		/// <summary>
		/// Tags this class doesn't declare, such as a tag 5, are kept in extensionObject. They are
		/// written back if this instance is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

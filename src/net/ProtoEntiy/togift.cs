/*
 * Two protobuf-net reply messages for gifts. RetGiftGiving holds required uints itemid at tag 1
 * and ret at tag 2. RetAskingGift holds only ret at tag 2.
 */
using System;
using ProtoBuf;
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetGiftGiving")]
	public class RetGiftGiving : IExtensible
	{
		private uint _ret;
		private uint _itemid;
		private IExtension extensionObject;
		
		/// <summary>
		/// ret is declared first but tagged 2. protobuf-net orders members by tag, so itemid is
		/// written before ret.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret;}
			set { _ret = value;}
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid;}
			set { _itemid = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetAskingGift")]
	public class RetAskingGift : IExtensible
	{
		private uint _ret;
		private IExtension extensionObject;
		
		/// <summary>
		/// Tag 1 is left unused here. If a sender includes it, the value is kept in the extension
		/// object instead of being read into a property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret;}
			set { _ret = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

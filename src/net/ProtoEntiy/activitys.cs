/*
 * Four small protobuf-net reply messages, each with a single field at tag 1: a bool Ret, a uint
 * code in two of them, and a string acc. Every field is optional with a DefaultValue, so a value
 * equal to that default is omitted when written and restored as the default when absent on read.
 * Each class keeps unknown fields in its own extension object.
 */
using System;
using ProtoBuf;
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetExchangeActCode")]
	public class RetExchangeActCode : IExtensible
	{
		private bool _Ret = default(bool);
		private IExtension extensionObject;
		
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="Ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool Ret
		{
			get { return _Ret;}
			set { _Ret = value;}
		}
		/// <summary>
		/// The extension object is created lazily. When createIfMissing is false and no unknown
		/// fields were read, this returns null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetBindChannl")]
	public class RetBindChannl : IExtensible
	{
		/// <summary>
		/// TwosComplement on a uint writes a plain varint. A code of 300 takes two bytes, and 0 is
		/// skipped because it matches the default.
		/// </summary>
		private uint _code = default(uint);
		private IExtension extensionObject;
		
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint code
		{
			get { return _code;}
			set { _code = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetCheckBindChannl")]
	public class RetCheckBindChannl : IExtensible
	{
		/// <summary>
		/// Starting at string.Empty keeps acc non-null when the field is missing from the message.
		/// </summary>
		private string _acc = string.Empty;
		private IExtension extensionObject;
		
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="acc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string acc
		{
			get { return _acc;}
			set { _acc = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetCheckAccPwBind")]
	public class RetCheckAccPwBind : IExtensible
	{
		private uint _code = default(uint);
		private IExtension extensionObject;
		
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint code
		{
			get { return _code;}
			set { _code = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

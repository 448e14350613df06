/*
 * A protobuf-net message holding three optional boolean flags, free, exch and flag, at tags 1 to
 * 3, with an extension object that keeps any fields the class doesn't declare.
 */
using System;
using ProtoBuf;
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetTodayTicketInfo")]
	public class RetTodayTicketInfo : IExtensible
	{
		private bool _free = default(bool);
		private bool _exch = default(bool);
		private bool _flag = default(bool);
		private IExtension extensionObject;
		/// <summary>
		/// IsRequired is false and the DefaultValue is false, so a false flag is not written at
		/// all. A reader therefore can't tell an absent field from an explicit false.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="free", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool free
		{
			get { return _free;}
			set { _free = value;}
		}
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="exch", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool exch
		{
			get { return _exch;}
			set { _exch = value;}
		}
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool flag
		{
			get { return _flag;}
			set { _flag = value;}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}

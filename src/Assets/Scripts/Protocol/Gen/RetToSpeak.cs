/*
 * Defines the protobuf-net message RetToSpeak with RetCode, Time and Money, three optional uint
 * fields at tags 1 to 3.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetToSpeak")]
	public class RetToSpeak : global::ProtoBuf.IExtensible
	{
		public RetToSpeak() {}

		/// <summary>
		/// A RetCode of 0 is the default and is not written, so a message carrying only RetCode 0
		/// decodes the same as an empty one.
		/// </summary>
		private uint _RetCode = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RetCode
		{
			get { return _RetCode; }
			set { _RetCode = value; }
		}
		private uint _Time = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		/// <summary>
		/// Money is unsigned, so it cannot carry a negative amount.
		/// </summary>
		private uint _Money = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Money
		{
			get { return _Money; }
			set { _Money = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

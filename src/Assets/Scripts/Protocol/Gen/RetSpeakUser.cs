/*
 * Defines the protobuf-net message RetSpeakUser with a ulong Id, a string Name and three uint
 * fields, IsBaned, TotalTm and NeedTm, at tags 1 to 5, all optional.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSpeakUser")]
	public class RetSpeakUser : global::ProtoBuf.IExtensible
	{
		public RetSpeakUser() {}

		private ulong _Id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private string _Name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// IsBaned is a uint rather than a bool, so the wire can carry any value in its range, not
		/// just 0 and 1. A value of 0 is omitted.
		/// </summary>
		private uint _IsBaned = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsBaned", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint IsBaned
		{
			get { return _IsBaned; }
			set { _IsBaned = value; }
		}
		/// <summary>
		/// TotalTm and NeedTm are separate varints. Nothing here relates them, so any comparison
		/// between the two is left to the code that reads the message.
		/// </summary>
		private uint _TotalTm = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"TotalTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TotalTm
		{
			get { return _TotalTm; }
			set { _TotalTm = value; }
		}
		private uint _NeedTm = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"NeedTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint NeedTm
		{
			get { return _NeedTm; }
			set { _NeedTm = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

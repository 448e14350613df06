/*
 * Protobuf-net entry with a type number, a show flag and a count, each omitted while it equals its
 * default. RetPushMsgCmd carries a list of these.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPointData")]
	public class RedPointData : global::ProtoBuf.IExtensible
	{
		public RedPointData() {}

		private uint _RedType = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RedType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RedType
		{
			get { return _RedType; }
			set { _RedType = value; }
		}
		private bool _IsShow = default(bool);
		/// <summary>
		/// A bool is written as a varint. False equals the default, so it is left out and a reader
		/// sees false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsShow
		{
			get { return _IsShow; }
			set { _IsShow = value; }
		}
		private uint _RedNum = default(uint);
		/// <summary>
		/// An unsigned count; a count of 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"RedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RedNum
		{
			get { return _RedNum; }
			set { _RedNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

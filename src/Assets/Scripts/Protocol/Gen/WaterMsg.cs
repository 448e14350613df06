/*
 * Protobuf-net message giving a ball id and a current water amount as two unsigned varint fields;
 * a zero value is not written.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WaterMsg")]
	public class WaterMsg : global::ProtoBuf.IExtensible
	{
		public WaterMsg() {}

		private uint _ballid = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ballid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint ballid
		{
			get { return _ballid; }
			set { _ballid = value; }
		}
		/// <summary>
		/// Unsigned, so the amount cannot be negative on the wire. A value of 0 is omitted and
		/// decodes back as 0.
		/// </summary>
		private uint _curwater = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curwater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint curwater
		{
			get { return _curwater; }
			set { _curwater = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net reply with an EndTime and a RoomId, both unsigned varints that are omitted when 0.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBReConnect")]
	public class RetBReConnect : global::ProtoBuf.IExtensible
	{
		public RetBReConnect() {}

		/// <summary>
		/// A 32-bit unsigned number, so any value from 0 to 4294967295 fits. A value of 0 is not
		/// written and reads back as 0.
		/// </summary>
		private uint _EndTime = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint EndTime
		{
			get { return _EndTime; }
			set { _EndTime = value; }
		}
		/// <summary>
		/// Independent of EndTime; either field may arrive without the other.
		/// </summary>
		private uint _RoomId = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RoomId
		{
			get { return _RoomId; }
			set { _RoomId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

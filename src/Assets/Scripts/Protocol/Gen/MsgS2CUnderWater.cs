/*
 * Defines the protobuf-net message MsgS2CUnderWater, holding a ulong Id and a bool IsOn.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2CUnderWater")]
	public class MsgS2CUnderWater : global::ProtoBuf.IExtensible
	{
		public MsgS2CUnderWater() {}

		private ulong _Id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		/// <summary>
		/// A bool is sent as a one-byte varint. Because false is the default, an IsOn of false
		/// produces no field at all, and the receiver sees false because that is the initial value.
		/// </summary>
		private bool _IsOn = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsOn", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsOn
		{
			get { return _IsOn; }
			set { _IsOn = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

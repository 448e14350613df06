/*
 * protobuf-net message HitMsg: target at tag 1, source at tag 2 and curHp at tag 3, all varint
 * uints defaulting to 0.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HitMsg")]
	public class HitMsg : global::ProtoBuf.IExtensible
	{
		public HitMsg() {}

		private uint _target = default(uint);
		/// <summary>
		/// Tag order is the reverse of BallEat, where source is tag 1; match fields by name, not
		/// position.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint target
		{
			get { return _target; }
			set { _target = value; }
		}
		private uint _source = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint source
		{
			get { return _source; }
			set { _source = value; }
		}
		/// <summary>
		/// A zero curHp is omitted on the wire, so zero and missing read back alike.
		/// </summary>
		private uint _curHp = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint curHp
		{
			get { return _curHp; }
			set { _curHp = value; }
		}
		/// <summary>
		/// Keeps unknown fields from received data for re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

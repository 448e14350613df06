/*
 * protobuf-net message BallEat with two varint uint fields, source at tag 1 and target at tag 2,
 * both defaulting to 0.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BallEat")]
	public class BallEat : global::ProtoBuf.IExtensible
	{
		public BallEat() {}

		private uint _source = default(uint);
		/// <summary>
		/// Tags, not names, identify fields on the wire; with DefaultValue 0 a zero is left out
		/// when serializing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint source
		{
			get { return _source; }
			set { _source = value; }
		}
		private uint _target = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint target
		{
			get { return _target; }
			set { _target = value; }
		}
		/// <summary>
		/// Holds fields unknown to this class from deserialized data so they are written back on
		/// serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

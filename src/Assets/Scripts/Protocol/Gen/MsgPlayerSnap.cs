/*
 * Defines the protobuf-net message MsgPlayerSnap, pairing a ulong Id with two float coordinates,
 * Snapx and Snapy.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgPlayerSnap")]
	public class MsgPlayerSnap : global::ProtoBuf.IExtensible
	{
		public MsgPlayerSnap() {}

		private ulong _Id = default(ulong);
		/// <summary>
		/// Id is a varint, so small values stay short on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		/// <summary>
		/// Both coordinates use FixedSize, four bytes each. A coordinate of exactly 0 equals the
		/// default and is not written, so a reader cannot tell an explicit zero from an absent
		/// field.
		/// </summary>
		private float _Snapx = default(float);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Snapx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Snapx
		{
			get { return _Snapx; }
			set { _Snapx = value; }
		}
		private float _Snapy = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Snapy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Snapy
		{
			get { return _Snapy; }
			set { _Snapy = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net message carrying one player's id and a 2D position. Protobuf-net reads and writes
 * the three properties by their field numbers 1 to 3, and leaves out any property that still
 * equals its default.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamInfoMsg")]
	public class TeamInfoMsg : global::ProtoBuf.IExtensible
	{
		public TeamInfoMsg() {}

		private ulong _playerid = default(ulong);
		/// <summary>
		/// Encoded as a varint, so small ids take few bytes. An id of 0 matches the default, so it
		/// is not written and a reader gets 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private float _x = default(float);
		/// <summary>
		/// FixedSize floats take four bytes each, whatever the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		private float _y = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

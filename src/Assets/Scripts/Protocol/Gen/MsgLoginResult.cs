/*
 * Defines the protobuf-net message MsgLoginResult. It bundles scalar values (id, name, time,
 * TeamId, TeamNoticeCD, frame, IsFirstCross, leftTime) with three repeated lists of MsgPlayer,
 * MsgPlayerBall and MsgBall entries. The scalars are optional with zero, false or empty defaults.
 * The lists are created once in the field initializers and exposed without setters, so
 * protobuf-net fills them in place while reading. Each list entry is encoded as its own
 * sub-message under the list's tag.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgLoginResult")]
	public class MsgLoginResult : global::ProtoBuf.IExtensible
	{
		public MsgLoginResult() {}

		private ulong _id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// time is an unsigned varint: values below 128 take one byte, and each further seven bits
		/// of magnitude add one more byte.
		/// </summary>
		private uint _time = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint time
		{
			get { return _time; }
			set { _time = value; }
		}
		private uint _TeamId = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TeamId
		{
			get { return _TeamId; }
			set { _TeamId = value; }
		}
		private uint _TeamNoticeCD = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"TeamNoticeCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TeamNoticeCD
		{
			get { return _TeamNoticeCD; }
			set { _TeamNoticeCD = value; }
		}
		/// <summary>
		/// Readonly and get-only, so the list is never replaced and callers add or clear entries
		/// instead of assigning. Deserializing into an existing instance appends decoded entries
		/// after those already present, so a reused instance must be cleared first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.MsgPlayer> _others = new global::System.Collections.Generic.List<usercmd.MsgPlayer>();
		/// <summary>
		/// Repeated fields carry no IsRequired or DefaultValue. An empty list writes nothing, and
		/// each entry becomes one length-prefixed field with tag 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"others", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.MsgPlayer> others
		{
			get { return _others; }
		}

		private readonly global::System.Collections.Generic.List<usercmd.MsgPlayerBall> _playerballs = new global::System.Collections.Generic.List<usercmd.MsgPlayerBall>();
		[global::ProtoBuf.ProtoMember(7, Name=@"playerballs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.MsgPlayerBall> playerballs
		{
			get { return _playerballs; }
		}

		private readonly global::System.Collections.Generic.List<usercmd.MsgBall> _balls = new global::System.Collections.Generic.List<usercmd.MsgBall>();
		[global::ProtoBuf.ProtoMember(8, Name=@"balls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.MsgBall> balls
		{
			get { return _balls; }
		}

		private uint _frame = default(uint);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint frame
		{
			get { return _frame; }
			set { _frame = value; }
		}
		private bool _IsFirstCross = default(bool);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"IsFirstCross", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsFirstCross
		{
			get { return _IsFirstCross; }
			set { _IsFirstCross = value; }
		}
		/// <summary>
		/// leftTime is a uint varint here, unlike the float LeftTime in MsgBufItem, so the two
		/// values cannot be copied across without a conversion.
		/// </summary>
		private uint _leftTime = default(uint);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint leftTime
		{
			get { return _leftTime; }
			set { _leftTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

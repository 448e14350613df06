/*
 * Protobuf-net reply listing waiting teams as nested TeamData messages under the repeated Waitlist
 * field. Each TeamData holds a 64-bit TId, an account string, a member count, sex, level, score,
 * an icon number and an icon string under fields 1 to 8. Fields at their default are left out, and
 * decoding fills them back from the initializers.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetWaitTeamList")]
	public class RetWaitTeamList : global::ProtoBuf.IExtensible
	{
		public RetWaitTeamList() {}

		/// <summary>
		/// Read-only list that callers add to with Add. Decoding appends entries in wire order; an
		/// empty list writes nothing and reads back empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetWaitTeamList.TeamData> _Waitlist = new global::System.Collections.Generic.List<usercmd.RetWaitTeamList.TeamData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Waitlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetWaitTeamList.TeamData> Waitlist
		{
			get { return _Waitlist; }
		}

		/// <summary>
		/// Field numbers are scoped to TeamData, so its order can differ from MemberData without
		/// conflict: Level is 5 and Icon is 7 here, against 8 and 6 there.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamData")]
		public class TeamData : global::ProtoBuf.IExtensible
		{
			public TeamData() {}

			/// <summary>
			/// A 64-bit unsigned varint; a value of 0 is not written.
			/// </summary>
			private ulong _TId = default(ulong);
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(ulong))]
			public ulong TId
			{
				get { return _TId; }
				set { _TId = value; }
			}
			private string _Account = "";
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string Account
			{
				get { return _Account; }
				set { _Account = value; }
			}
			/// <summary>
			/// An unsigned count. A team with MemNum 0 sends no field 3 and decodes as 0.
			/// </summary>
			private uint _MemNum = default(uint);
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint MemNum
			{
				get { return _MemNum; }
				set { _MemNum = value; }
			}
			private uint _Sex = default(uint);
			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Sex
			{
				get { return _Sex; }
				set { _Sex = value; }
			}
			private uint _Level = default(uint);
			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Level
			{
				get { return _Level; }
				set { _Level = value; }
			}
			private uint _Scores = default(uint);
			/// <summary>
			/// Example: a score of 127 fits in one varint byte, while 128 needs two.
			/// </summary>
			[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Scores
			{
				get { return _Scores; }
				set { _Scores = value; }
			}
			private uint _Icon = default(uint);
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Icon
			{
				get { return _Icon; }
				set { _Icon = value; }
			}
			/// <summary>
			/// Starts empty rather than null. An empty PassIcon is omitted and decodes as empty.
			/// </summary>
			private string _PassIcon = "";
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			/// <summary>
			/// Unknown fields inside a TeamData are kept here, separate from the outer message's
			/// extension object.
			/// </summary>
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

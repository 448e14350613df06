/*
 * Protobuf-net reply listing players as nested MemberData messages, each with an id, account,
 * name, leader flag, sex, icon number, icon string, level and score. The outer message holds only
 * the repeated Players field. Each MemberData is encoded as its own length-delimited message with
 * fields 1 to 9, and any field at its default is left out.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamInviteList")]
	public class RetTeamInviteList : global::ProtoBuf.IExtensible
	{
		public RetTeamInviteList() {}

		/// <summary>
		/// Read-only list, filled by callers with Add. Decoding adds one MemberData per encoded
		/// entry, in the order received; an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetTeamInviteList.MemberData> _Players = new global::System.Collections.Generic.List<usercmd.RetTeamInviteList.MemberData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetTeamInviteList.MemberData> Players
		{
			get { return _Players; }
		}

		/// <summary>
		/// A nested contract whose field numbers are local to it, so they can reuse the outer
		/// message's numbers without clashing.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MemberData")]
		public class MemberData : global::ProtoBuf.IExtensible
		{
			public MemberData() {}

			/// <summary>
			/// A 64-bit id written as a varint; an id of 0 is not written.
			/// </summary>
			private ulong _Id = default(ulong);
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(ulong))]
			public ulong Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			private string _Account = "";
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string Account
			{
				get { return _Account; }
				set { _Account = value; }
			}
			private string _Name = "";
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string Name
			{
				get { return _Name; }
				set { _Name = value; }
			}
			/// <summary>
			/// False equals the default and is not written, so a member with no field 4 decodes as
			/// not leader.
			/// </summary>
			private bool _IsLeader = default(bool);
			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"IsLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue(default(bool))]
			public bool IsLeader
			{
				get { return _IsLeader; }
				set { _IsLeader = value; }
			}
			private uint _Sex = default(uint);
			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Sex
			{
				get { return _Sex; }
				set { _Sex = value; }
			}
			/// <summary>
			/// Icon is a number and PassIcon is a separate string. Both are kept, and either may be
			/// missing, which gives 0 or an empty string.
			/// </summary>
			private uint _Icon = default(uint);
			[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Icon
			{
				get { return _Icon; }
				set { _Icon = value; }
			}
			private string _PassIcon = "";
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			private uint _Level = default(uint);
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Level
			{
				get { return _Level; }
				set { _Level = value; }
			}
			/// <summary>
			/// Unsigned, so negative scores cannot be carried, and 0 is omitted. Example: 300
			/// encodes as a two-byte varint.
			/// </summary>
			private uint _Scores = default(uint);
			[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Scores
			{
				get { return _Scores; }
				set { _Scores = value; }
			}
			/// <summary>
			/// Each MemberData keeps its own unknown fields, apart from the outer message's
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

/*
 * Declares protobuf-net message contracts for the usercmd protocol. Each class is a plain data
 * holder whose properties map to numbered wire fields through ProtoMember attributes, and the
 * serializer reads and writes them by those numbers, not by property names. Container messages
 * such as MsgScene, MsgTop, MsgAddPlayer and MsgRefreshPlayer nest other messages such as
 * MsgPlayer and MsgPlayerSnap, so one payload decodes into a tree of these objects. No class holds
 * logic or shared state. The only behavior is field defaults, get-only lists that deserialization
 * fills by appending, and a per-instance slot that keeps unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace usercmd
{
	/// <summary>
	/// Holds a list of players plus four optional counters. Each counter defaults to 0, so a zero
	/// counter is not written and reads back as 0. A receiver therefore cannot tell "sent as 0"
	/// from "not sent".
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgTop")]
	public  class MsgTop : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A parameterless constructor lets the serializer create the instance before it assigns
		/// members from the stream.
		/// </summary>
		public MsgTop() {}

		/// <summary>
		/// The list is readonly and exposed get-only, so deserialization adds each decoded
		/// MsgPlayer to this existing list instead of replacing it. Decoding into an instance that
		/// is already filled appends to the old entries. Callers change the contents with Clear and
		/// Add, never by assignment.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.MsgPlayer> _players = new global::System.Collections.Generic.List<usercmd.MsgPlayer>();
		/// <summary>
		/// Field number 1 is the wire identity. Each MsgPlayer is written as its own
		/// length-delimited entry under this tag, in list order. Renaming the property is harmless,
		/// but changing the number breaks compatibility with existing payloads.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.MsgPlayer> players
		{
			get { return _players; }
		}

		/// <summary>
		/// The initializer matches the DefaultValue attribute below. protobuf-net skips writing a
		/// value equal to that default, and a reader that finds no field 2 leaves the initializer
		/// in place, so both paths yield 0.
		/// </summary>
		private uint _WatchNum = default(uint);
		/// <summary>
		/// TwosComplement on a uint means a plain varint, so small counts stay short. For example,
		/// 5 takes one byte and 300 takes two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"WatchNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint WatchNum
		{
			get { return _WatchNum; }
			set { _WatchNum = value; }
		}
		/// <summary>
		/// Same optional-with-default pattern as WatchNum, under field 3.
		/// </summary>
		private uint _EndTime = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint EndTime
		{
			get { return _EndTime; }
			set { _EndTime = value; }
		}
		/// <summary>
		/// Optional, field 4. A rank of 0 is indistinguishable from an absent rank.
		/// </summary>
		private uint _Rank = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Rank
		{
			get { return _Rank; }
			set { _Rank = value; }
		}
		/// <summary>
		/// Optional, field 5, with the same omit-when-zero rule as the counters above.
		/// </summary>
		private uint _KillNum = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint KillNum
		{
			get { return _KillNum; }
			set { _KillNum = value; }
		}
		/// <summary>
		/// Backing store for the IExtensible slot. It stays unset until the serializer or a caller
		/// asks for it to be created.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible implementation. When a payload carries field numbers this class
		/// does not declare, protobuf-net keeps them in extensionObject and writes them back on the
		/// next serialization, so relayed data is not lost. The slot is created only when
		/// createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Groups several repeated lists of updates with one required frame number. Because only frame
	/// is required, any or all of the lists may arrive empty, and handlers must accept that.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgScene")]
	public  class MsgScene : global::ProtoBuf.IExtensible
	{
		public MsgScene() {}

		/// <summary>
		/// As with every list here, decoding appends to this readonly list. Reusing an instance for
		/// a second payload without clearing it mixes both payloads' entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.BallEat> _eats = new global::System.Collections.Generic.List<usercmd.BallEat>();
		[global::ProtoBuf.ProtoMember(1, Name=@"eats", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.BallEat> eats
		{
			get { return _eats; }
		}

		/// <summary>
		/// Field 2 carries full MsgBall entries, while the removals under field 5 carry only uint
		/// ids.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.MsgBall> _adds = new global::System.Collections.Generic.List<usercmd.MsgBall>();
		[global::ProtoBuf.ProtoMember(2, Name=@"adds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.MsgBall> adds
		{
			get { return _adds; }
		}

		/// <summary>
		/// Field 3 is a repeated nested message, written as one length-delimited entry per element.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.BallScore> _score = new global::System.Collections.Generic.List<usercmd.BallScore>();
		[global::ProtoBuf.ProtoMember(3, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.BallScore> score
		{
			get { return _score; }
		}

		/// <summary>
		/// Field 4 is another repeated nested list. Its order on the wire follows list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.BallMove> _moves = new global::System.Collections.Generic.List<usercmd.BallMove>();
		[global::ProtoBuf.ProtoMember(4, Name=@"moves", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.BallMove> moves
		{
			get { return _moves; }
		}

		/// <summary>
		/// This list holds bare uint ids. IsPacked is not set, so each id is written as its own tag
		/// plus varint; three ids cost three tags. DataFormat here only selects varint encoding.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _removes = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(5, Name=@"removes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> removes
		{
			get { return _removes; }
		}

		/// <summary>
		/// The field has no initializer and no DefaultValue. IsRequired makes protobuf-net write it
		/// on every serialization, even when it is 0, so every encoded MsgScene carries a frame
		/// number.
		/// </summary>
		private uint _frame;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint frame
		{
			get { return _frame; }
			set { _frame = value; }
		}
		/// <summary>
		/// Field 7. It is filled by appending, like the other lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.HitMsg> _hits = new global::System.Collections.Generic.List<usercmd.HitMsg>();
		[global::ProtoBuf.ProtoMember(7, Name=@"hits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.HitMsg> hits
		{
			get { return _hits; }
		}

		/// <summary>
		/// Field 8 holds WaterMsg entries, one length-delimited record each.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.WaterMsg> _waters = new global::System.Collections.Generic.List<usercmd.WaterMsg>();
		[global::ProtoBuf.ProtoMember(8, Name=@"waters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.WaterMsg> waters
		{
			get { return _waters; }
		}

		/// <summary>
		/// Field 9 carries MsgPlayerBall entries. Player removals in field 10 carry only ids.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.MsgPlayerBall> _addPlayers = new global::System.Collections.Generic.List<usercmd.MsgPlayerBall>();
		[global::ProtoBuf.ProtoMember(9, Name=@"addPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.MsgPlayerBall> addPlayers
		{
			get { return _addPlayers; }
		}

		/// <summary>
		/// Like removes, this list holds unpacked uint ids: one tagged varint per id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _removePlayers = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(10, Name=@"removePlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> removePlayers
		{
			get { return _removePlayers; }
		}

		/// <summary>
		/// Field 11 is the highest tag in this message. New fields must use unused numbers to stay
		/// compatible.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.FeedAddExpMsg> _feedExps = new global::System.Collections.Generic.List<usercmd.FeedAddExpMsg>();
		[global::ProtoBuf.ProtoMember(11, Name=@"feedExps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.FeedAddExpMsg> feedExps
		{
			get { return _feedExps; }
		}

		/// <summary>
		/// This slot holds fields this contract does not declare, so they survive a decode and
		/// re-encode.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Describes one player. Fields id, name and ballId are required and always written. The rest
	/// are optional and fall back to 0, false or null, and Objects and skins are repeated lists
	/// filled by appending.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgPlayer")]
	public  class MsgPlayer : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The serializer needs this parameterless constructor to build each player entry,
		/// including every element it appends to MsgTop.players.
		/// </summary>
		public MsgPlayer() {}

		/// <summary>
		/// The ulong id is required and encoded as a varint. Large ids take up to ten bytes, while
		/// ids under 128 take one.
		/// </summary>
		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The name is required and written as a length-prefixed UTF-8 string. It has no
		/// initializer, so a new instance starts with null until assigned or decoded.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// This and the following optional uints share one rule: 0 is the default, is not written,
		/// and reads back as 0 when absent.
		/// </summary>
		private uint _local = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"local", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint local
		{
			get { return _local; }
			set { _local = value; }
		}
		private uint _career = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint career
		{
			get { return _career; }
			set { _career = value; }
		}
		private uint _camp = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		/// <summary>
		/// Score defaults to 0.0, so a zero score is not sent and a receiver keeps 0.0.
		/// </summary>
		private double _Score = default(double);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double Score
		{
			get { return _Score; }
			set { _Score = value; }
		}
		/// <summary>
		/// IsLive uses the default bool encoding, a one-byte varint. False equals the default and
		/// is omitted, so only true is written.
		/// </summary>
		private bool _IsLive = default(bool);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"IsLive", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsLive
		{
			get { return _IsLive; }
			set { _IsLive = value; }
		}
		/// <summary>
		/// A repeated uint list under field 8, unpacked, with one tagged varint per element.
		/// Decoding appends to the existing list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _Objects = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(8, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> Objects
		{
			get { return _Objects; }
		}

		/// <summary>
		/// The optional nested message starts null. While it is null nothing is written for field
		/// 9, and after decoding it stays null if the payload had no field 9.
		/// </summary>
		private usercmd.MsgPlayerSnap _SnapInfo = default(usercmd.MsgPlayerSnap);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"SnapInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(usercmd.MsgPlayerSnap))]
		public usercmd.MsgPlayerSnap SnapInfo
		{
			get { return _SnapInfo; }
			set { _SnapInfo = value; }
		}
		/// <summary>
		/// This ballId is required and always written, even when 0. It is optional in MsgS2CRelife.
		/// </summary>
		private uint _ballId;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"ballId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ballId
		{
			get { return _ballId; }
			set { _ballId = value; }
		}
		/// <summary>
		/// Optional, field 11. A value of 0 is omitted.
		/// </summary>
		private uint _curexp = default(uint);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"curexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint curexp
		{
			get { return _curexp; }
			set { _curexp = value; }
		}
		/// <summary>
		/// Optional, field 12. A value of 0 is omitted.
		/// </summary>
		private uint _water = default(uint);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"water", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint water
		{
			get { return _water; }
			set { _water = value; }
		}
		/// <summary>
		/// Optional, field 13. The same name and type appear in MsgAsyncPlayerAnimal and
		/// MsgS2CRelife under other field numbers.
		/// </summary>
		private uint _animalid = default(uint);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"animalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint animalid
		{
			get { return _animalid; }
			set { _animalid = value; }
		}
		/// <summary>
		/// Optional, field 14, with the same omit-when-zero rule.
		/// </summary>
		private uint _curhp = default(uint);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"curhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint curhp
		{
			get { return _curhp; }
			set { _curhp = value; }
		}
		/// <summary>
		/// Optional, field 15.
		/// </summary>
		private uint _curair = default(uint);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"curair", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint curair
		{
			get { return _curair; }
			set { _curair = value; }
		}
		/// <summary>
		/// A repeated uint list under field 16, unpacked and filled by appending.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _skins = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(16, Name=@"skins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> skins
		{
			get { return _skins; }
		}

		/// <summary>
		/// Optional, field 17. A value of 0 reads the same whether sent or not.
		/// </summary>
		private uint _sex = default(uint);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint sex
		{
			get { return _sex; }
			set { _sex = value; }
		}
		/// <summary>
		/// Despite the name, this is a uint field, optional with default 0.
		/// </summary>
		private uint _TeamName = default(uint);
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"TeamName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TeamName
		{
			get { return _TeamName; }
			set { _TeamName = value; }
		}
		/// <summary>
		/// A signed int with TwosComplement encoding, so negatives are sign-extended to 64 bits.
		/// For example, -1 takes ten varint bytes while 5 takes one. 0 is the default and is
		/// omitted.
		/// </summary>
		private int _leftNum = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"leftNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int leftNum
		{
			get { return _leftNum; }
			set { _leftNum = value; }
		}
		/// <summary>
		/// Optional, field 20.
		/// </summary>
		private uint _Equid = default(uint);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"Equid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Equid
		{
			get { return _Equid; }
			set { _Equid = value; }
		}
		/// <summary>
		/// Optional, field 21, the last declared tag in this message.
		/// </summary>
		private uint _Equlev = default(uint);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"Equlev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Equlev
		{
			get { return _Equlev; }
			set { _Equlev = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields of a player entry across re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps exactly one required MsgPlayer under field 1. It has the same wire shape as
	/// MsgRefreshPlayer, so only the surrounding context tells the two apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgAddPlayer")]
	public  class MsgAddPlayer : global::ProtoBuf.IExtensible
	{
		public MsgAddPlayer() {}
		
		/// <summary>
		/// This field has no initializer, so a new instance holds null until a player is assigned
		/// or decoded.
		/// </summary>
		private usercmd.MsgPlayer _player;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public usercmd.MsgPlayer player
		{
			get { return _player; }
			set { _player = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields of the wrapper.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same single required MsgPlayer field as MsgAddPlayer, also under field 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgRefreshPlayer")]
	public  class MsgRefreshPlayer : global::ProtoBuf.IExtensible
	{
		public MsgRefreshPlayer() {}
		
		/// <summary>
		/// Starts null until assigned or decoded, like MsgAddPlayer.player.
		/// </summary>
		private usercmd.MsgPlayer _player;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public usercmd.MsgPlayer player
		{
			get { return _player; }
			set { _player = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields of the wrapper.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Every field is optional here, so an empty payload decodes into an instance with every value
	/// 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgAsyncPlayerAnimal")]
	public  class MsgAsyncPlayerAnimal : global::ProtoBuf.IExtensible
	{
		public MsgAsyncPlayerAnimal() {}

		/// <summary>
		/// Unlike MsgPlayer.id and MsgRemovePlayer.id, this id is optional and starts at 0.
		/// </summary>
		private ulong _id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Optional, field 2. A value of 0 is omitted.
		/// </summary>
		private uint _animalid = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"animalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint animalid
		{
			get { return _animalid; }
			set { _animalid = value; }
		}
		/// <summary>
		/// Optional, field 3. It also appears in MsgS2CRelife under field 11.
		/// </summary>
		private uint _animalsize = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"animalsize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint animalsize
		{
			get { return _animalsize; }
			set { _animalsize = value; }
		}
		/// <summary>
		/// Optional uint, field 4. It is kept as a raw number with no bit meaning defined in this
		/// code.
		/// </summary>
		private uint _flag = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		/// <summary>
		/// Optional, field 5.
		/// </summary>
		private uint _secondSkill = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"secondSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint secondSkill
		{
			get { return _secondSkill; }
			set { _secondSkill = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields for later re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only the required ulong id, so every encoded instance contains field 1, even for id
	/// 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgRemovePlayer")]
	public  class MsgRemovePlayer : global::ProtoBuf.IExtensible
	{
		public MsgRemovePlayer() {}

		/// <summary>
		/// Required and always written as a varint of up to ten bytes.
		/// </summary>
		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// All five uints are required, so each is written even when 0. An all-zero instance still
	/// costs five one-byte tags plus five one-byte zero values, which is ten bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SLevelInfo")]
	public  class SLevelInfo : global::ProtoBuf.IExtensible
	{
		public SLevelInfo() {}

		/// <summary>
		/// Field 1 is paired with OldExp below as the "before" values.
		/// </summary>
		private uint _OldLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OldLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint OldLevel
		{
			get { return _OldLevel; }
			set { _OldLevel = value; }
		}
		private uint _OldExp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"OldExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint OldExp
		{
			get { return _OldExp; }
			set { _OldExp = value; }
		}
		/// <summary>
		/// Field 3 is paired with NewExp as the "after" values.
		/// </summary>
		private uint _NewLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NewLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint NewLevel
		{
			get { return _NewLevel; }
			set { _NewLevel = value; }
		}
		private uint _NewExp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"NewExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint NewExp
		{
			get { return _NewExp; }
			set { _NewExp = value; }
		}
		/// <summary>
		/// Field 5 is a separate required value, written alongside the four old and new values.
		/// </summary>
		private uint _Exp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Exp
		{
			get { return _Exp; }
			set { _Exp = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Mixes three required fields, which are always written, with two optional ones that are
	/// omitted when false or 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetQuickDeath")]
	public  class RetQuickDeath : global::ProtoBuf.IExtensible
	{
		public RetQuickDeath() {}

		/// <summary>
		/// This required string has no initializer, so it starts null until assigned or decoded.
		/// </summary>
		private string _KillName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"KillName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string KillName
		{
			get { return _KillName; }
			set { _KillName = value; }
		}
		/// <summary>
		/// Required, so a count of 0 is still sent explicitly.
		/// </summary>
		private uint _LifeNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"LifeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint LifeNum
		{
			get { return _LifeNum; }
			set { _LifeNum = value; }
		}
		/// <summary>
		/// Required, field 3, always written as a varint.
		/// </summary>
		private uint _RelifeCd;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RelifeCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint RelifeCd
		{
			get { return _RelifeCd; }
			set { _RelifeCd = value; }
		}
		/// <summary>
		/// False is the default and is omitted, so only true reaches the wire.
		/// </summary>
		private bool _IsCustomRoom = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"IsCustomRoom", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsCustomRoom
		{
			get { return _IsCustomRoom; }
			set { _IsCustomRoom = value; }
		}
		/// <summary>
		/// Optional, field 5. A value of 0 is not sent.
		/// </summary>
		private uint _Rank = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Rank
		{
			get { return _Rank; }
			set { _Rank = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds two required signed ints, both always written. Because of TwosComplement, a negative
	/// value such as -1 costs ten bytes, while values 0 to 127 cost one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgMove")]
	public  class MsgMove : global::ProtoBuf.IExtensible
	{
		public MsgMove() {}
		
		/// <summary>
		/// Field 1 is a signed int. No range check exists in this class; any int round-trips.
		/// </summary>
		private int _way;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"way", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int way
		{
			get { return _way; }
			set { _way = value; }
		}
		/// <summary>
		/// Field 2 is a signed int with the same encoding and no range limits as way.
		/// </summary>
		private int _power;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Every field is optional. Its first four tags match MsgS2CRelife's first four in number, name
	/// and type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgRelife")]
	public  class MsgRelife : global::ProtoBuf.IExtensible
	{
		public MsgRelife() {}
		
		/// <summary>
		/// The initializer equals the DefaultValue, so an unchanged name is omitted. A reader that
		/// sees no field 1 keeps this starting value rather than null.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Optional, field 2. A value of 0 is omitted.
		/// </summary>
		private uint _time = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint time
		{
			get { return _time; }
			set { _time = value; }
		}
		/// <summary>
		/// Optional, field 3. Unlike MsgScene.frame, this frame is optional, so 0 is not sent.
		/// </summary>
		private uint _frame = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint frame
		{
			get { return _frame; }
			set { _frame = value; }
		}
		/// <summary>
		/// Optional, field 4.
		/// </summary>
		private uint _NameSkin = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"NameSkin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint NameSkin
		{
			get { return _NameSkin; }
			set { _NameSkin = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Extends MsgRelife's four optional fields with a required SnapInfo and seven more optional
	/// values under tags 6 through 11.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgS2CRelife")]
	public  class MsgS2CRelife : global::ProtoBuf.IExtensible
	{
		public MsgS2CRelife() {}
		
		/// <summary>
		/// This starts with the same value its DefaultValue names, as in MsgRelife, so it is
		/// skipped when unchanged.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private uint _time = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint time
		{
			get { return _time; }
			set { _time = value; }
		}
		private uint _frame = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint frame
		{
			get { return _frame; }
			set { _frame = value; }
		}
		private uint _NameSkin = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"NameSkin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint NameSkin
		{
			get { return _NameSkin; }
			set { _NameSkin = value; }
		}
		/// <summary>
		/// This required nested message has no initializer. A newly constructed instance holds null
		/// here until a caller or the deserializer assigns it.
		/// </summary>
		private usercmd.MsgPlayerSnap _SnapInfo;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SnapInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public usercmd.MsgPlayerSnap SnapInfo
		{
			get { return _SnapInfo; }
			set { _SnapInfo = value; }
		}
		/// <summary>
		/// Optional, field 6. A value of 0 is omitted.
		/// </summary>
		private uint _initexp = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"initexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint initexp
		{
			get { return _initexp; }
			set { _initexp = value; }
		}
		/// <summary>
		/// Optional, field 7. It corresponds by name to MsgPlayer.water, which uses field 12.
		/// </summary>
		private uint _water = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"water", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint water
		{
			get { return _water; }
			set { _water = value; }
		}
		/// <summary>
		/// Optional, field 8.
		/// </summary>
		private uint _animalid = default(uint);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"animalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint animalid
		{
			get { return _animalid; }
			set { _animalid = value; }
		}
		/// <summary>
		/// Optional, field 9.
		/// </summary>
		private uint _curhp = default(uint);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"curhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint curhp
		{
			get { return _curhp; }
			set { _curhp = value; }
		}
		/// <summary>
		/// Optional here, although MsgPlayer.ballId is required, so a ballId of 0 is simply not
		/// sent.
		/// </summary>
		private uint _ballId = default(uint);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ballId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint ballId
		{
			get { return _ballId; }
			set { _ballId = value; }
		}
		/// <summary>
		/// Optional, field 11, the last tag in this message.
		/// </summary>
		private uint _animalsize = default(uint);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"animalsize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint animalsize
		{
			get { return _animalsize; }
			set { _animalsize = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a required ulong id with a required name. Both are always written, and name starts
	/// null until assigned.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgRename")]
	public  class MsgRename : global::ProtoBuf.IExtensible
	{
		public MsgRename() {}
		
		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// This slot keeps undeclared fields, as in every contract in this namespace.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}

/*
 * Carries one account's detailed profile as a protobuf-net message: identity strings, numeric
 * profile values, two flags and a long run of uint values on tags 17 to 39. Each private field
 * backs a property whose ProtoMember tag fixes where that value sits on the wire, and the
 * serializer reads and writes through those properties. Every member is optional, so a value equal
 * to its DefaultValue is skipped when writing, and a field absent on reading keeps its initializer
 * value. Tags this class does not declare are kept in the extension object reached through
 * IExtensible, so they survive a read followed by a re-write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    /// <summary>
    /// ProtoContract opts the type into protobuf-net, which then writes only the members marked
    /// ProtoMember; the private fields and the extension store are not message members themselves.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetSnsDetailInfo")]
    public class RetSnsDetailInfo : IExtensible
    {
        /// <summary>
        /// Each initializer equals the DefaultValue on its property, so a freshly built object and
        /// one decoded from a message that omitted the field hold the same value.
        /// </summary>
        private ulong _Id = default(ulong);
        /// <summary>
        /// Strings start empty rather than null, so reading Account, NickName, PassIcon or Sign on
        /// a fresh or sparse message gives an empty string.
        /// </summary>
        private string _Account = "";
        private string _NickName = "";
        private uint _Icon = default(uint);
        private string _PassIcon = "";
        private uint _Sex = default(uint);
        private uint _Age = default(uint);
        private string _Sign = "";
        private uint _State = default(uint);
        private uint _Level = default(uint);
        private uint _Scores = default(uint);
        private uint _FollowNum = default(uint);
        private uint _FansNum = default(uint);
        private uint _FriendNum = default(uint);
        private bool _IsFollow = default(bool);
        private bool _IsBanList = default(bool);
        /// <summary>
        /// Tags 17 to 27 map to these eleven fields in declaration order; like the twelve after
        /// them, they are plain uint values with no logic around them.
        /// </summary>
        private uint _HighFree1001 = default(uint);
        private uint _HighQuick1002 = default(uint);
        private uint _HighFree1003 = default(uint);
        private uint _HighQuick1004 = default(uint);
        private uint _HighSky1005 = default(uint);
        private uint _HighSky1006 = default(uint);
        private uint _HighCross1007 = default(uint);
        private uint _HighCross1008 = default(uint);
        private uint _HighInsect1009 = default(uint);
        private uint _HighInsect1010 = default(uint);
        private uint _HighLive1201 = default(uint);
        private uint _AniElephant = default(uint);
        private uint _AniWhale = default(uint);
        private uint _AniEagle = default(uint);
        private uint _AniScorpio = default(uint);
        private uint _AniPanda = default(uint);
        private uint _AniMermaid = default(uint);
        private uint _AniPhoenix = default(uint);
        private uint _AniSpider = default(uint);
        private uint _AniQiLin = default(uint);
        private uint _NineSnake = default(uint);
        private uint _Dragon = default(uint);
        private uint _XuKong = default(uint);
        /// <summary>
        /// Holds fields read off the wire under tags this class does not declare; it stays null
        /// until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net creates the object through this parameterless constructor, then fills in
        /// whatever fields the stream contains.
        /// </summary>
        public RetSnsDetailInfo() {}


        /// <summary>
        /// Tag 1 is written as an unsigned varint: an Id of 0 matches the default and is not
        /// written at all, while the largest ulong takes ten bytes.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Tag 2 is length-delimited UTF-8; an empty Account equals the default and is not sent, so
        /// the receiver cannot tell an empty value from an absent one.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"Account", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        /// <summary>
        /// Renumbering a tag such as this 3 stops a peer that still uses the old number from
        /// reading the field, which it would then treat as unknown.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"NickName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string NickName
        {
            get { return _NickName; }
            set { _NickName = value; }
        }

        /// <summary>
        /// TwosComplement on an unsigned type is the plain varint: values 0 to 127 take one byte,
        /// 300 takes two, and the largest uint takes five.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        /// <summary>
        /// Tag 5 is a string, separate from the numeric Icon on tag 4; each decodes independently
        /// and falls back to its own default when absent.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"PassIcon", DataFormat = ProtoBuf.DataFormat.Default)]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }

        /// <summary>
        /// Nothing here limits Sex, Age or State to a range; any uint decoded from the wire is
        /// stored exactly as it arrives.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"Age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Age
        {
            get { return _Age; }
            set { _Age = value; }
        }

        /// <summary>
        /// Sign follows the same string rules as Account, under tag 8.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name = @"Sign", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }

        /// <summary>
        /// Level and Scores (tags 10 and 11) are stored independently; nothing here derives one
        /// from the other.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = @"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }

        /// <summary>
        /// FollowNum, FansNum and FriendNum (tags 12 to 14) are independent values; the class keeps
        /// no relation between them or with IsFollow.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = @"FollowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FollowNum
        {
            get { return _FollowNum; }
            set { _FollowNum = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = @"FansNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FansNum
        {
            get { return _FansNum; }
            set { _FansNum = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(14, IsRequired = false, Name = @"FriendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FriendNum
        {
            get { return _FriendNum; }
            set { _FriendNum = value; }
        }

        /// <summary>
        /// A bool travels as a varint 0 or 1; false equals the default and is skipped, so only true
        /// costs bytes on the wire.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(15, IsRequired = false, Name = @"IsFollow", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool IsFollow
        {
            get { return _IsFollow; }
            set { _IsFollow = value; }
        }

        /// <summary>
        /// Tag 16 is the first whose key needs two bytes: the key is the tag times 8 plus the wire
        /// type, and 16 times 8 is 128, past the one-byte limit of 127.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(16, IsRequired = false, Name = @"IsBanList", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool IsBanList
        {
            get { return _IsBanList; }
            set { _IsBanList = value; }
        }

        /// <summary>
        /// From here to tag 39, each field is a uint varint with a two-byte key, so every non-zero
        /// value costs at least three bytes.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(17, IsRequired = false, Name = @"HighFree1001", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighFree1001
        {
            get { return _HighFree1001; }
            set { _HighFree1001 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = @"HighQuick1002", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighQuick1002
        {
            get { return _HighQuick1002; }
            set { _HighQuick1002 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(19, IsRequired = false, Name = @"HighFree1003", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighFree1003
        {
            get { return _HighFree1003; }
            set { _HighFree1003 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(20, IsRequired = false, Name = @"HighQuick1004", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighQuick1004
        {
            get { return _HighQuick1004; }
            set { _HighQuick1004 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(21, IsRequired = false, Name = @"HighSky1005", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighSky1005
        {
            get { return _HighSky1005; }
            set { _HighSky1005 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = @"HighSky1006", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighSky1006
        {
            get { return _HighSky1006; }
            set { _HighSky1006 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(23, IsRequired = false, Name = @"HighCross1007", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighCross1007
        {
            get { return _HighCross1007; }
            set { _HighCross1007 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(24, IsRequired = false, Name = @"HighCross1008", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighCross1008
        {
            get { return _HighCross1008; }
            set { _HighCross1008 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(25, IsRequired = false, Name = @"HighInsect1009", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighInsect1009
        {
            get { return _HighInsect1009; }
            set { _HighInsect1009 = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(26, IsRequired = false, Name = @"HighInsect1010", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighInsect1010
        {
            get { return _HighInsect1010; }
            set { _HighInsect1010 = value; }
        }

        /// <summary>
        /// Tag 27 closes the run that began at 17; the serializer matches by tag only, so the
        /// number inside the property name plays no part on the wire.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(27, IsRequired = false, Name = @"HighLive1201", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighLive1201
        {
            get { return _HighLive1201; }
            set { _HighLive1201 = value; }
        }

        /// <summary>
        /// Tag 28 opens the run of twelve values that ends at 39; they decode independently, so a
        /// message may carry any subset of them.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(28, IsRequired = false, Name = @"AniElephant", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniElephant
        {
            get { return _AniElephant; }
            set { _AniElephant = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(29, IsRequired = false, Name = @"AniWhale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniWhale
        {
            get { return _AniWhale; }
            set { _AniWhale = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(30, IsRequired = false, Name = @"AniEagle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniEagle
        {
            get { return _AniEagle; }
            set { _AniEagle = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(31, IsRequired = false, Name = @"AniScorpio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniScorpio
        {
            get { return _AniScorpio; }
            set { _AniScorpio = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(32, IsRequired = false, Name = @"AniPanda", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniPanda
        {
            get { return _AniPanda; }
            set { _AniPanda = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(33, IsRequired = false, Name = @"AniMermaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniMermaid
        {
            get { return _AniMermaid; }
            set { _AniMermaid = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(34, IsRequired = false, Name = @"AniPhoenix", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniPhoenix
        {
            get { return _AniPhoenix; }
            set { _AniPhoenix = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(35, IsRequired = false, Name = @"AniSpider", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniSpider
        {
            get { return _AniSpider; }
            set { _AniSpider = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(36, IsRequired = false, Name = @"AniQiLin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AniQiLin
        {
            get { return _AniQiLin; }
            set { _AniQiLin = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(37, IsRequired = false, Name = @"NineSnake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NineSnake
        {
            get { return _NineSnake; }
            set { _NineSnake = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(38, IsRequired = false, Name = @"Dragon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Dragon
        {
            get { return _Dragon; }
            set { _Dragon = value; }
        }

        /// <summary>
        /// Tag 39 is the highest in use; a member added later under an unused number reaches
        /// readers of this class as an unknown field, which they keep in their extension store.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(39, IsRequired = false, Name = @"XuKong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint XuKong
        {
            get { return _XuKong; }
            set { _XuKong = value; }
        }

        /// <summary>
        /// Implemented explicitly, so the extension store is reachable only through an IExtensible
        /// reference, which is how protobuf-net reaches it while reading and writing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can allocate it and store it here on first
            // use; with createIfMissing false and nothing allocated yet, the result is null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Defines the protobuf-net message contracts that carry game and social data: match and honor
 * records, card counts and unlocks, award items, three kinds of mail record, and a relationship
 * statistics summary with two nested counter messages. Each `*DataList` type wraps one repeated
 * field of the matching record type under tag 1. `FriMailData` and `SysMailData` embed lists of
 * `AwardInfo`, and `RetRelationStat` embeds `SnsDynamicMsg` and `CorpDynamicMsg` as optional child
 * messages. The types hold no logic beyond property access and the `IExtensible` hook, and they
 * share no state. Every class keeps its own extension object for fields it does not declare.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd
{
#region types
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MatchDataList")]
    public partial class MatchDataList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Wraps a repeated list of `MatchData` records. The list is created with the object and
        /// has no setter, so protobuf-net fills it by adding to this same instance when reading.
        /// Deserializing into an object that already holds entries appends to them and does not
        /// replace them. An empty list writes no bytes, and a reader then gets an empty list, never
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MatchData> _Datas = new global::System.Collections.Generic.List<MatchData>();
        /// <summary>
        /// With `DataFormat.Default` for message elements, each record is written as its own
        /// length-delimited field-1 entry. Element order on the wire follows list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MatchData> Datas
        {
            get { return _Datas; }
        }

        /// <summary>
        /// Holds any wire fields whose tag no property here claims, so they can survive a read and
        /// a later write. It stays null until the extension hook is asked to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the field by `ref` so the protobuf-net helper can create and store the extension
        /// when `createIfMissing` is true. With false it returns the current value, which may be
        /// null. Each class below repeats this hook with its own private field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HonorData")]
    public partial class HonorData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags 1, 3 and 4 are required, so they are written on every serialize, even when zero.
        /// For example, `Season` 0 still costs two bytes: key `0x08` and value `0x00`. Tags 5
        /// through 11 are optional.
        /// </summary>
        private uint _Season;
        /// <summary>
        /// `TwosComplement` on a `uint` is a plain varint. Values under 128 take one byte, 300
        /// becomes `0xAC 0x02`, and the largest `uint` takes five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Season", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Season
        {
            get { return _Season; }
            set { _Season = value; }
        }
        private uint _Level;
        /// <summary>
        /// No member of this class uses tag 2. A field 2 arriving on the wire therefore goes to the
        /// extension object and never reaches a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private uint _Scores;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }
        /// <summary>
        /// Optional with `DefaultValue` 0, so protobuf-net skips writing the value when it equals
        /// 0. A reader sees 0 both when the sender wrote nothing and when it held zero, so the two
        /// cases cannot be told apart. The same rule applies to every optional `uint` through tag
        /// 11.
        /// </summary>
        private uint _MRound;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"MRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint MRound
        {
            get { return _MRound; }
            set { _MRound = value; }
        }
        private uint _KillNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint KillNum
        {
            get { return _KillNum; }
            set { _KillNum = value; }
        }
        private uint _FirstCnt;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"FirstCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FirstCnt
        {
            get { return _FirstCnt; }
            set { _FirstCnt = value; }
        }
        private uint _MaxExp;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"MaxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint MaxExp
        {
            get { return _MaxExp; }
            set { _MaxExp = value; }
        }
        private uint _SceneID;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"SceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint SceneID
        {
            get { return _SceneID; }
            set { _SceneID = value; }
        }
        private uint _AnimalID;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"AnimalID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint AnimalID
        {
            get { return _AnimalID; }
            set { _AnimalID = value; }
        }
        /// <summary>
        /// `Fans` is the last optional member. A record with only the three required fields set
        /// writes nothing for tags 5 to 11.
        /// </summary>
        private uint _Fans;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"Fans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Fans
        {
            get { return _Fans; }
            set { _Fans = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HonorDataList")]
    public partial class HonorDataList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated list of `HonorData` under tag 1. It follows the same read-only list rules as
        /// `MatchDataList`, so reading appends to the existing instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HonorData> _Datas = new global::System.Collections.Generic.List<HonorData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HonorData> Datas
        {
            get { return _Datas; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CardData")]
    public partial class CardData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pairs two required `uint` values under tags 1 and 2, and both are always written. For
        /// example, `CardId` 5 with `Num` 0 encodes as the four bytes `0x08 0x05 0x10 0x00`.
        /// </summary>
        private uint _CardId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"CardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint CardId
        {
            get { return _CardId; }
            set { _CardId = value; }
        }
        private uint _Num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CardDataList")]
    public partial class CardDataList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated list of `CardData` under tag 1. Each element is written as its own
        /// length-delimited entry. Nothing here merges or rejects two entries with the same
        /// `CardId`.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CardData> _Datas = new global::System.Collections.Generic.List<CardData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CardData> Datas
        {
            get { return _Datas; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnLockData")]
    public partial class UnLockData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has a single required field, so every list element writes its id, even 0, as two bytes
        /// inside a non-empty element.
        /// </summary>
        private uint _CardId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"CardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint CardId
        {
            get { return _CardId; }
            set { _CardId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnLockDataList")]
    public partial class UnLockDataList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated list of `UnLockData` under tag 1. Reading appends into the pre-built list, in
        /// wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UnLockData> _Datas = new global::System.Collections.Generic.List<UnLockData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UnLockData> Datas
        {
            get { return _Datas; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardInfo")]
    public partial class AwardInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Item and quantity pair, used as the element type of the `Attr` lists in both mail
        /// records. For example, `ItemId` 1001 with `Num` 2 encodes as `0x08 0xE9 0x07 0x10 0x02`,
        /// five bytes. Inside an `Attr` list, those five bytes follow that list's tag key and a
        /// length byte of 5.
        /// </summary>
        private uint _ItemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        private uint _Num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriMailData")]
    public partial class FriMailData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every scalar member (tags 1 to 10, 12 and 13) is required and written on each serialize.
        /// Tag 11 is the repeated `Attr` list. Strings go on the wire as length-delimited UTF-8.
        /// </summary>
        private string _MailId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailId
        {
            get { return _MailId; }
            set { _MailId = value; }
        }
        private uint _Type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _Title;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _Content;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        /// <summary>
        /// A `ulong` varint can take up to ten bytes for large values. Zero still takes one byte
        /// here because the field is required.
        /// </summary>
        private ulong _FromId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"FromId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong FromId
        {
            get { return _FromId; }
            set { _FromId = value; }
        }
        private uint _Icon;
        /// <summary>
        /// Stored as a number under tag 6. `PassIcon` at tag 7 is a separate string, and nothing
        /// here links the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _PassIcon;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        private string _Account;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        private ulong _ToId;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"ToId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ToId
        {
            get { return _ToId; }
            set { _ToId = value; }
        }
        private bool _HasAttr;
        /// <summary>
        /// A `Default`-format bool is a varint 0 or 1. This class does not derive `HasAttr` from
        /// `Attr`, so a reader can see true with an empty list, or false with entries. The sender
        /// sets each one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"HasAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool HasAttr
        {
            get { return _HasAttr; }
            set { _HasAttr = value; }
        }
        /// <summary>
        /// Repeated `AwardInfo` under tag 11, with no setter. An empty list writes nothing, and
        /// reading into a reused instance appends to the entries it already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AwardInfo> _Attr = new global::System.Collections.Generic.List<AwardInfo>();
        [global::ProtoBuf.ProtoMember(11, Name = @"Attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AwardInfo> Attr
        {
            get { return _Attr; }
        }

        private ulong _CreateTime;
        /// <summary>
        /// A required `ulong` varint. Its units and epoch are not fixed by this contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"CreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        private uint _State;
        /// <summary>
        /// A required `uint` at tag 13. The meaning of its values is not defined in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SysMailData")]
    public partial class SysMailData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags are numbered independently from `FriMailData`. Here tag 3 is the `ulong` `UserId`,
        /// while tag 3 in `FriMailData` is the string `Title`. Bytes written as one of these types
        /// therefore do not read correctly as the other.
        /// </summary>
        private string _MailId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailId
        {
            get { return _MailId; }
            set { _MailId = value; }
        }
        private uint _Type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private ulong _UserId;
        /// <summary>
        /// A required 64-bit varint, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        private string _Title;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _Content;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        private bool _HasAttr;
        /// <summary>
        /// Like `FriMailData`, the bool is carried separately from the `Attr` list and is not
        /// computed from it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"HasAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool HasAttr
        {
            get { return _HasAttr; }
            set { _HasAttr = value; }
        }
        /// <summary>
        /// Repeated `AwardInfo` under tag 7, in contrast to tag 11 in `FriMailData`. Elements are
        /// appended on read, in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AwardInfo> _Attr = new global::System.Collections.Generic.List<AwardInfo>();
        [global::ProtoBuf.ProtoMember(7, Name = @"Attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AwardInfo> Attr
        {
            get { return _Attr; }
        }

        private ulong _CreateTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"CreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        private uint _State;
        /// <summary>
        /// The last tag here is 9. Any higher tag on the wire goes to the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqMailData")]
    public partial class ReqMailData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has eleven required scalars and no repeated field, so every serialize writes all of
        /// them, including any that are zero.
        /// </summary>
        private string _MailId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailId
        {
            get { return _MailId; }
            set { _MailId = value; }
        }
        private uint _Type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private ulong _FromId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"FromId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong FromId
        {
            get { return _FromId; }
            set { _FromId = value; }
        }
        private uint _Icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _PassIcon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        private string _Account;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        private ulong _ToId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"ToId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ToId
        {
            get { return _ToId; }
            set { _ToId = value; }
        }
        private uint _State;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }
        private uint _ItemId;
        /// <summary>
        /// A single required item id. This record carries no quantity or award list, unlike the
        /// mail types above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        private uint _RespState;
        /// <summary>
        /// A required value kept apart from `State` at tag 8. Each of the two is written whether or
        /// not it changed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"RespState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RespState
        {
            get { return _RespState; }
            set { _RespState = value; }
        }
        private ulong _CreateTime;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"CreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRelationStat")]
    public partial class RetRelationStat : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags 1 to 8 are required counters and always written. Tags 9 to 12, 15 and 16 are
        /// optional and omitted when zero. Tags 13 and 14 are optional nested messages.
        /// </summary>
        private uint _FollowNum;
        /// <summary>
        /// Each count pairs with an `*AddNum` at the next tag, for example `FollowNum` at 1 and
        /// `FollowAddNum` at 2. The contract itself does not compute one from the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"FollowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FollowNum
        {
            get { return _FollowNum; }
            set { _FollowNum = value; }
        }
        private uint _FollowAddNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FollowAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FollowAddNum
        {
            get { return _FollowAddNum; }
            set { _FollowAddNum = value; }
        }
        private uint _FansNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"FansNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FansNum
        {
            get { return _FansNum; }
            set { _FansNum = value; }
        }
        private uint _FansAddNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"FansAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FansAddNum
        {
            get { return _FansAddNum; }
            set { _FansAddNum = value; }
        }
        private uint _BlackNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"BlackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BlackNum
        {
            get { return _BlackNum; }
            set { _BlackNum = value; }
        }
        private uint _BlackAddNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"BlackAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BlackAddNum
        {
            get { return _BlackAddNum; }
            set { _BlackAddNum = value; }
        }
        private uint _StarNum;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"StarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint StarNum
        {
            get { return _StarNum; }
            set { _StarNum = value; }
        }
        private uint _StarAddNum;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"StarAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint StarAddNum
        {
            get { return _StarAddNum; }
            set { _StarAddNum = value; }
        }
        private uint _MsgAddNum;
        /// <summary>
        /// `MsgAddNum` has no required partner count in this class. Like the other optional
        /// counters, it is skipped on write when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"MsgAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint MsgAddNum
        {
            get { return _MsgAddNum; }
            set { _MsgAddNum = value; }
        }
        private uint _BansNum;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"BansNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint BansNum
        {
            get { return _BansNum; }
            set { _BansNum = value; }
        }
        private uint _BansAddNum;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"BansAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint BansAddNum
        {
            get { return _BansAddNum; }
            set { _BansAddNum = value; }
        }
        private uint _FriendNum;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"FriendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FriendNum
        {
            get { return _FriendNum; }
            set { _FriendNum = value; }
        }
        private usercmd.SnsDynamicMsg _SnsMsg;
        /// <summary>
        /// An optional child message with default null. It is written as a length-delimited
        /// embedded message only when non-null. After a read, it stays null if tag 13 was absent,
        /// so callers need a null check before reading its counters. A non-null `SnsDynamicMsg`
        /// whose counters are all zero still writes a key and a length of 0, and the reader then
        /// gets a non-null instance holding zeros.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"SnsMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public usercmd.SnsDynamicMsg SnsMsg
        {
            get { return _SnsMsg; }
            set { _SnsMsg = value; }
        }
        private usercmd.CorpDynamicMsg _CorpMsg;
        /// <summary>
        /// Follows the same null rules as `SnsMsg`, at tag 14. A present but empty `CorpDynamicMsg`
        /// costs two bytes and reads back as a non-null object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"CorpMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public usercmd.CorpDynamicMsg CorpMsg
        {
            get { return _CorpMsg; }
            set { _CorpMsg = value; }
        }
        private uint _Reward;
        /// <summary>
        /// An optional `uint` at tag 15. Zero is not written, so a reader cannot tell zero from
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"Reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Reward
        {
            get { return _Reward; }
            set { _Reward = value; }
        }
        private uint _NewLeaderFlag;
        /// <summary>
        /// An optional flag at tag 16, stored as a `uint` varint rather than a bool. Any non-zero
        /// value is kept as sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"NewLeaderFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint NewLeaderFlag
        {
            get { return _NewLeaderFlag; }
            set { _NewLeaderFlag = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CorpDynamicMsg")]
    public partial class CorpDynamicMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has a single optional counter. When `CorpInvitNum` is 0 the message body is empty, but
        /// the parent still writes it if the reference is non-null.
        /// </summary>
        private uint _CorpInvitNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"CorpInvitNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint CorpInvitNum
        {
            get { return _CorpInvitNum; }
            set { _CorpInvitNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SnsDynamicMsg")]
    public partial class SnsDynamicMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has five optional counters at tags 1 to 5, each omitted when zero. For example,
        /// `LoveNum` 3 with all others 0 encodes as the two bytes `0x08 0x03`.
        /// </summary>
        private uint _LoveNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"LoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint LoveNum
        {
            get { return _LoveNum; }
            set { _LoveNum = value; }
        }
        private uint _FollowNum;
        /// <summary>
        /// Shares the name `FollowNum` with the required counter in `RetRelationStat`. It is a
        /// separate value in a separate message, and here it is optional and omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"FollowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FollowNum
        {
            get { return _FollowNum; }
            set { _FollowNum = value; }
        }
        private uint _LeaveMsgNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"LeaveMsgNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint LeaveMsgNum
        {
            get { return _LeaveMsgNum; }
            set { _LeaveMsgNum = value; }
        }
        private uint _StarPhoneNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"StarPhoneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint StarPhoneNum
        {
            get { return _StarPhoneNum; }
            set { _StarPhoneNum = value; }
        }
        private uint _MsgReplyNum;
        /// <summary>
        /// The last declared tag is 5. Any later tag from the wire is kept in this instance's
        /// extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"MsgReplyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint MsgReplyNum
        {
            get { return _MsgReplyNum; }
            set { _MsgReplyNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Same lazy extension hook as the other classes. It is per instance and not shared with
        /// the parent `RetRelationStat`.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#endregion
}

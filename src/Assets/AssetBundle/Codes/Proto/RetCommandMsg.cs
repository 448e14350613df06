/*
 * Defines protobuf-net message contracts for a player detail reply, a team check request, a level
 * ranking, user search, a friend list and follow/unfollow results. Each class is a plain property
 * bag, and its ProtoMember tag numbers, not the order of the properties, fix its wire layout, so
 * every tag must match the peer's schema. Required members are always written, while optional
 * members carry a DefaultValue and are left off the wire when they hold it. List members are
 * get-only and filled by the serializer appending items. Every class keeps unknown fields in a
 * lazily created extension object so they survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd
{
    //非主要信息
    [global::ProtoBuf.ProtoContract(Name = @"RetDetailInfo")]
    [System.SerializableAttribute]
    public class RetDetailInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The serializer calls this parameterless constructor before filling members from the
        /// stream. Until a member is read, the required numeric members stay at zero and Account
        /// stays null.
        /// </summary>
        public RetDetailInfo() { }


        /// <summary>
        /// Tag 1 is varint-encoded, since TwosComplement on an unsigned type is a plain varint. It
        /// is required, so a zero id is still written rather than skipped.
        /// </summary>
        private ulong _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Required string with no initializer, so a newly built instance holds null here until it
        /// is set or read from the stream.
        /// </summary>
        private string _Account;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        private uint _Icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private uint _Sex;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }
        /// <summary>
        /// Starts as the empty string, matching its DefaultValue. An unset icon is therefore not
        /// written, and a reader that never sees tag 5 ends with an empty string rather than null.
        /// </summary>
        private string _PassIcon = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        /// <summary>
        /// Tags 6 through 23 are all optional uints that default to zero. A zero value is left out
        /// of the message, so a reader cannot tell a zero that was sent from a field that was
        /// absent.
        /// </summary>
        private uint _free1001 = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"free1001", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint free1001
        {
            get { return _free1001; }
            set { _free1001 = value; }
        }
        private uint _free1003 = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"free1003", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint free1003
        {
            get { return _free1003; }
            set { _free1003 = value; }
        }
        private uint _quick1002 = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"quick1002", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint quick1002
        {
            get { return _quick1002; }
            set { _quick1002 = value; }
        }
        private uint _quick1004 = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"quick1004", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint quick1004
        {
            get { return _quick1004; }
            set { _quick1004 = value; }
        }
        /// <summary>
        /// Level is optional in this message, unlike the required Level in
        /// RetGLevelRankList.LevelUser, so a zero level here is not sent at all.
        /// </summary>
        private uint _Level = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private uint _Scores = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }
        /// <summary>
        /// Scores and HideScores are separate tags (11 and 12). Each is encoded and defaulted on
        /// its own, so a zero in one does not affect whether the other is written.
        /// </summary>
        private uint _HideScores = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"HideScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint HideScores
        {
            get { return _HideScores; }
            set { _HideScores = value; }
        }
        private uint _sky1005 = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"sky1005", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint sky1005
        {
            get { return _sky1005; }
            set { _sky1005 = value; }
        }
        private uint _sky1006 = default(uint);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"sky1006", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint sky1006
        {
            get { return _sky1006; }
            set { _sky1006 = value; }
        }
        private uint _cross1007 = default(uint);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"cross1007", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint cross1007
        {
            get { return _cross1007; }
            set { _cross1007 = value; }
        }
        private uint _cross1008 = default(uint);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"cross1008", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint cross1008
        {
            get { return _cross1008; }
            set { _cross1008 = value; }
        }
        private uint _insect1009 = default(uint);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"insect1009", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint insect1009
        {
            get { return _insect1009; }
            set { _insect1009 = value; }
        }
        private uint _insect1010 = default(uint);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"insect1010", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint insect1010
        {
            get { return _insect1010; }
            set { _insect1010 = value; }
        }
        private uint _live1201 = default(uint);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"live1201", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint live1201
        {
            get { return _live1201; }
            set { _live1201 = value; }
        }
        private uint _MushRoom = default(uint);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"MushRoom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint MushRoom
        {
            get { return _MushRoom; }
            set { _MushRoom = value; }
        }
        private uint _JiangGuo = default(uint);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"JiangGuo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint JiangGuo
        {
            get { return _JiangGuo; }
            set { _JiangGuo = value; }
        }
        private uint _ActCodeFigt = default(uint);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"ActCodeFigt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint ActCodeFigt
        {
            get { return _ActCodeFigt; }
            set { _ActCodeFigt = value; }
        }
        /// <summary>
        /// Speaker has tag 23, the highest in this class, and tags 1 to 23 are used here without
        /// gaps. A new member must take an unused tag so that older peers do not misread it.
        /// </summary>
        private uint _Speaker = default(uint);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"Speaker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint Speaker
        {
            get { return _Speaker; }
            set { _Speaker = value; }
        }
        /// <summary>
        /// Holds any fields whose tags this class does not declare. It stays null until the library
        /// asks for it with createIfMissing set, so a message without unknown tags allocates
        /// nothing here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;


        /// <summary>
        /// Explicit IExtensible implementation that the serializer calls.
        /// Extensible.GetExtensionObject reads or lazily creates the store through the ref, so
        /// later calls reuse the same instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

    }

    //副本组队校验
    [global::ProtoBuf.ProtoContract(Name = @"ReqCheckTeam")]
    [System.SerializableAttribute]
    public class ReqCheckTeam : global::ProtoBuf.IExtensible
    {
        public ReqCheckTeam() { }


        /// <summary>
        /// OpenTime is the only payload of this request. Because it is required, it is encoded even
        /// when zero, so the receiver always gets the field.
        /// </summary>
        private uint _OpenTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }
        /// <summary>
        /// Same unknown-field store as in the other contracts, created only on demand by the
        /// explicit interface method below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

    }

    //副本组队 - 排行榜
    [global::ProtoBuf.ProtoContract(Name = @"RetGLevelRankList")]
    [System.SerializableAttribute]
    public class RetGLevelRankList : global::ProtoBuf.IExtensible
    {
        public RetGLevelRankList() { }


        /// <summary>
        /// One row of the ranking, used both for every entry in Players and for SelfInfo. Because
        /// it is nested, code outside the outer class names it RetGLevelRankList.LevelUser.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"LevelUser")]
        [System.SerializableAttribute]
        public class LevelUser : global::ProtoBuf.IExtensible
        {
            public LevelUser() { }


            /// <summary>
            /// Id, Account, Icon and Sex take tags 1 to 4 as in RetDetailInfo. The two classes stay
            /// separate types, though, so a RetDetailInfo cannot be assigned here.
            /// </summary>
            private ulong _Id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }
            private string _Account;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }
            private uint _Icon;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            private uint _Sex;
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }
            private string _PassIcon = "";
            /// <summary>
            /// Declared fifth but carries tag 9, and no member of this class uses tag 5. The peer
            /// must send this field as tag 9, and moving the declaration does not change the
            /// encoding.
            /// </summary>
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }
            /// <summary>
            /// Level, Stars and Rank (tags 6 to 8) are required, so each row always carries them,
            /// even as zero.
            /// </summary>
            private uint _Level;
            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Level
            {
                get { return _Level; }
                set { _Level = value; }
            }
            private uint _Stars;
            [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Stars
            {
                get { return _Stars; }
                set { _Stars = value; }
            }
            private uint _Rank;
            [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Rank
            {
                get { return _Rank; }
                set { _Rank = value; }
            }
            /// <summary>
            /// MaxLevel and MaxStars are optional with zero defaults, so rows that leave them at
            /// zero do not send them and read back as zero.
            /// </summary>
            private uint _MaxLevel = default(uint);
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"MaxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
            public uint MaxLevel
            {
                get { return _MaxLevel; }
                set { _MaxLevel = value; }
            }
            private uint _MaxStars = default(uint);
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"MaxStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
            public uint MaxStars
            {
                get { return _MaxStars; }
                set { _MaxStars = value; }
            }
            /// <summary>
            /// Optional bool that defaults to false. Only true is written, and a missing tag 12
            /// reads as false.
            /// </summary>
            private bool _IsFollow = false;
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"IsFollow", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(false)]
            public bool IsFollow
            {
                get { return _IsFollow; }
                set { _IsFollow = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

        }

        /// <summary>
        /// Readonly list created with the object and exposed without a setter. The deserializer
        /// appends each LevelUser it reads, in wire order, so reading into an instance that already
        /// holds rows adds to them rather than replacing them. An empty list writes nothing and
        /// reads back as empty, never null.
        /// </summary>
        private readonly System.Collections.Generic.List<RetGLevelRankList.LevelUser> _Players = new System.Collections.Generic.List<RetGLevelRankList.LevelUser>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RetGLevelRankList.LevelUser> Players
        {
            get { return _Players; }
        }

        /// <summary>
        /// Optional nested message. When it is null nothing is sent for tag 2, and a reader that
        /// gets no tag 2 leaves it null, so callers must check it before use.
        /// </summary>
        private RetGLevelRankList.LevelUser _SelfInfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"SelfInfo", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(null)]
        public RetGLevelRankList.LevelUser SelfInfo
        {
            get { return _SelfInfo; }
            set { _SelfInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }
    }

    //搜索 返回
    [global::ProtoBuf.ProtoContract(Name = @"RetSearchUser")]
    [System.SerializableAttribute]
    public class RetSearchUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Only Age (tag 4) and PassIcon (tag 6) are optional here. The rest, including IsFriend
        /// and Location, are written on every message.
        /// </summary>
        public RetSearchUser() { }

        private ulong _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private string _Account;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        private uint _Sex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }
        /// <summary>
        /// Optional with a zero default, so an age of zero is not sent and cannot be told apart
        /// from an age that was never filled in.
        /// </summary>
        private uint _Age = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint Age
        {
            get { return _Age; }
            set { _Age = value; }
        }
        /// <summary>
        /// Icon takes tag 5 here rather than tag 3 as in the other user contracts, because Age sits
        /// at tag 4. Icon fields cannot be copied between these classes by tag number.
        /// </summary>
        private uint _Icon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _PassIcon = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        /// <summary>
        /// Required bool, so false is still encoded rather than left to the default.
        /// </summary>
        private bool _IsFriend;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"IsFriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsFriend
        {
            get { return _IsFriend; }
            set { _IsFriend = value; }
        }
        /// <summary>
        /// Required uint at tag 8, written even when zero.
        /// </summary>
        private uint _Location;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

    }

    /// <summary>
    /// Wraps a list of the top-level RetSearchUser contract rather than a nested row type, so any
    /// change to RetSearchUser also changes the rows of this message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RetSearchUsers")]
    [System.SerializableAttribute]
    public class RetSearchUsers : global::ProtoBuf.IExtensible
    {
        public RetSearchUsers() { }


        /// <summary>
        /// Get-only list that the serializer appends to. Each element is a full RetSearchUser with
        /// its own required members.
        /// </summary>
        private readonly System.Collections.Generic.List<RetSearchUser> _Players = new System.Collections.Generic.List<RetSearchUser>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RetSearchUser> Players
        {
            get { return _Players; }
        }
        private global::ProtoBuf.IExtension extensionObject;


        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

    }
    //获取好友列表返回
    [global::ProtoBuf.ProtoContract(Name = @"RetFriendList")]
    [System.SerializableAttribute]
    public class RetFriendList : global::ProtoBuf.IExtensible
    {
        public RetFriendList() { }


        /// <summary>
        /// Friend entry, reachable as RetFriendList.FriendData. State (tag 5) is required, while
        /// PassIcon and PrizeCup are optional.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"FriendData")]
        [System.SerializableAttribute]
        public class FriendData : global::ProtoBuf.IExtensible
        {
            public FriendData() { }


            private ulong _Id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }
            private string _Account;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }
            private uint _Icon;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            private uint _Sex;
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }
            /// <summary>
            /// Required, so every friend entry carries a State value, including zero.
            /// </summary>
            private uint _State;
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }
            private string _PassIcon = "";
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }
            /// <summary>
            /// Optional with a zero default, so a zero PrizeCup is omitted and reads back as zero.
            /// </summary>
            private uint _PrizeCup = default(uint);
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"PrizeCup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
            public uint PrizeCup
            {
                get { return _PrizeCup; }
                set { _PrizeCup = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

        }

        /// <summary>
        /// Readonly list of friend entries. Items are added by appending during deserialization, so
        /// reusing an instance accumulates entries.
        /// </summary>
        private readonly System.Collections.Generic.List<RetFriendList.FriendData> _Players = new System.Collections.Generic.List<RetFriendList.FriendData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RetFriendList.FriendData> Players
        {
            get { return _Players; }
        }
        private global::ProtoBuf.IExtension extensionObject;


        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

    }

    /// <summary>
    /// Carries one nested RetAddFollow entry per followed uid. That nested type shares its contract
    /// name with the top-level RetAddFollow below but has different members. Inside this class the
    /// simple name RetAddFollow resolves to the nested type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BatchAddFollowRet")]
    [System.SerializableAttribute]
    public class BatchAddFollowRet : global::ProtoBuf.IExtensible
    {
        public BatchAddFollowRet() { }


        /// <summary>
        /// UID and RelType are both required, so every entry carries them even when they are zero.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RetAddFollow")]
        [System.SerializableAttribute]
        public class RetAddFollow : global::ProtoBuf.IExtensible
        {
            public RetAddFollow() { }


            private ulong _UID;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"UID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong UID
            {
                get { return _UID; }
                set { _UID = value; }
            }
            private uint _RelType;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint RelType
            {
                get { return _RelType; }
                set { _RelType = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

        }

        /// <summary>
        /// Get-only list that the serializer appends to in wire order. Its elements are the nested
        /// type, written out in full as BatchAddFollowRet.RetAddFollow in the declaration.
        /// </summary>
        private readonly System.Collections.Generic.List<BatchAddFollowRet.RetAddFollow> _RetFollow = new System.Collections.Generic.List<BatchAddFollowRet.RetAddFollow>();
        [global::ProtoBuf.ProtoMember(1, Name = @"RetFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BatchAddFollowRet.RetAddFollow> RetFollow
        {
            get { return _RetFollow; }
        }
        private global::ProtoBuf.IExtension extensionObject;


        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

    }

    //网络统一返回结果
    [global::ProtoBuf.ProtoContract(Name = @"RetAddFollow")]
    [System.SerializableAttribute]
    public class RetAddFollow : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Top-level result whose members are all optional. A zero Ret or Uid is omitted, so an
        /// empty message reads back as Ret 0 and Uid 0.
        /// </summary>
        public RetAddFollow() { }


        /// <summary>
        /// Tag 1, varint-encoded. A value of zero is left off the wire because it equals the
        /// DefaultValue.
        /// </summary>
        private uint _Ret = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint Ret
        {
            get { return _Ret; }
            set { _Ret = value; }
        }
        /// <summary>
        /// Tag 2 holds a 64-bit id. It is optional here, unlike the required UID in the nested
        /// batch entry.
        /// </summary>
        private ulong _Uid = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }
    }
    //取消关注返回
    [global::ProtoBuf.ProtoContract(Name = @"RetUnFollow")]
    [System.SerializableAttribute]
    public class RetUnFollow : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has the same two members, tags and defaults as the top-level RetAddFollow, so the bytes
        /// of one parse as the other. Only the type the receiver picks tells them apart.
        /// </summary>
        public RetUnFollow() { }


        private uint _Ret = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(uint))]
        public uint Ret
        {
            get { return _Ret; }
            set { _Ret = value; }
        }
        private ulong _Uid = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        /// <summary>
        /// Unknown tags in an unfollow reply are kept here once the library creates the store. They
        /// are written back if the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return (global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing)); }

    }
}

/*
 * Defines a fan-count ranking reply: a repeated list of FansUser entries under tag 1, and an
 * optional SelfInfo entry of the same type under tag 2. FansUser has seven required fields,
 * written even at zero, and three optional ones, PassIcon, RankChange and IsFollow, skipped at
 * their defaults. SelfInfo is null unless it is set or present on the wire, so readers must check
 * it before use.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetFansNumRankList")]
    public class RetFansNumRankList : IExtensible
    {
        private readonly List<FansUser> _Players = new List<FansUser>();
        /// <summary>
        /// Starts null; because its DefaultValue is null, protobuf-net writes tag 2 only when an
        /// entry is assigned, as one length-prefixed submessage.
        /// </summary>
        private RetFansNumRankList.FansUser _SelfInfo = default(RetFansNumRankList.FansUser);
        private IExtension extensionObject;

        public RetFansNumRankList() {}


        /// <summary>
        /// Each FansUser becomes a separate length-prefixed tag 1 entry. On read, entries are
        /// appended in wire order, so list order is whatever the sender wrote.
        /// </summary>
        [ProtoMember(1, Name=@"Players", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<FansUser> Players { get { return _Players; } }

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = @"SelfInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public RetFansNumRankList.FansUser SelfInfo
        {
            get { return _SelfInfo; }
            set { _SelfInfo = value; }
        }

        [global::System.Serializable, ProtoContract(Name=@"FansUser")]
        public class FansUser : IExtensible
        {
            private uint _Rank;
            private ulong _Id;
            /// <summary>
            /// Required but without an initializer, so Account is null on a fresh entry until it is
            /// assigned or read.
            /// </summary>
            private string _Account;
            private string _PassIcon = "";
            private uint _Icon;
            private uint _Sex;
            private uint _IncFanNum;
            private uint _AllFanNum;
            private int _RankChange = default(int);
            private bool _IsFollow = default(bool);
            private IExtension extensionObject;

            public FansUser() {}


            /// <summary>
            /// Rank is stored as sent; nothing here checks it against the entry's position in
            /// Players.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"Rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint Rank
            {
                get { return _Rank; }
                set { _Rank = value; }
            }

            [ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            [ProtoMember(3, IsRequired = true, Name = @"Account", DataFormat = ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }

            [ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }

            [ProtoMember(5, IsRequired = true, Name = @"Sex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }

            /// <summary>
            /// IncFanNum and AllFanNum are independent required counters; this class does not
            /// derive one from the other.
            /// </summary>
            [ProtoMember(6, IsRequired = true, Name = @"IncFanNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint IncFanNum
            {
                get { return _IncFanNum; }
                set { _IncFanNum = value; }
            }

            [ProtoMember(7, IsRequired = true, Name = @"AllFanNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint AllFanNum
            {
                get { return _AllFanNum; }
                set { _AllFanNum = value; }
            }

            [DefaultValue("")]
            [ProtoMember(8, IsRequired = false, Name = @"PassIcon", DataFormat = ProtoBuf.DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            /// <summary>
            /// Signed and encoded as a plain two's-complement varint, so RankChange = -1 takes ten
            /// bytes plus the tag while +1 takes one; 0 is not written at all.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(9, IsRequired = false, Name = @"RankChange", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public int RankChange
            {
                get { return _RankChange; }
                set { _RankChange = value; }
            }

            [DefaultValue(false)]
            [ProtoMember(10, IsRequired = false, Name = @"IsFollow", DataFormat = ProtoBuf.DataFormat.Default)]
            public bool IsFollow
            {
                get { return _IsFollow; }
                set { _IsFollow = value; }
            }

            /// <summary>
            /// Each FansUser, including SelfInfo, has its own extension store for tags it does not
            /// declare.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Defines a score ranking reply: a repeated list of ScoreUser entries under tag 1, an optional
 * Type under tag 2 and an optional SelfInfo entry under tag 3. Unlike the fan ranking entry, every
 * ScoreUser field is optional with a default. An entry with all defaults therefore has an empty
 * body, though it still appears as an empty submessage when placed in Players. SelfInfo is null
 * unless it is assigned or read from the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetScoreNumRankList")]
    public class RetScoreNumRankList : IExtensible
    {
        /// <summary>
        /// Declared first but carries tag 2; wire order follows tags, so Type comes after all
        /// Players entries, and it is omitted when 0.
        /// </summary>
        private uint _Type = default(uint);
        private readonly List<ScoreUser> _Players = new List<ScoreUser>();
        private RetScoreNumRankList.ScoreUser _SelfInfo = default(RetScoreNumRankList.ScoreUser);
        private IExtension extensionObject;

        public RetScoreNumRankList() {}


        /// <summary>
        /// On read, entries are appended to the readonly list. Each entry is length-prefixed, so a
        /// default ScoreUser still appears as 0A 00.
        /// </summary>
        [ProtoMember(1, Name=@"Players", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<ScoreUser> Players { get { return _Players; } }

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Tag 3 is written only when SelfInfo is non-null; a reply without it leaves the property
        /// null after reading.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"SelfInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public RetScoreNumRankList.ScoreUser SelfInfo
        {
            get { return _SelfInfo; }
            set { _SelfInfo = value; }
        }

        [global::System.Serializable, ProtoContract(Name=@"ScoreUser")]
        public class ScoreUser : IExtensible
        {
            /// <summary>
            /// Id defaults to 0 and is skipped at 0, so an entry sent without an id reads back as
            /// Id = 0.
            /// </summary>
            private ulong _Id = default(ulong);
            private string _Account = "";
            private uint _Icon = default(uint);
            private string _PassIcon = "";
            private uint _Rank = default(uint);
            private uint _Score = default(uint);
            private bool _IsFollow = default(bool);
            /// <summary>
            /// Kind has tag 8, the highest in ScoreUser, and is carried as a plain number with no
            /// check on its range.
            /// </summary>
            private uint _Kind = default(uint);
            private IExtension extensionObject;

            public ScoreUser() {}


            [DefaultValue(0)]
            [ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            [DefaultValue("")]
            [ProtoMember(2, IsRequired = false, Name = @"Account", DataFormat = ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }

            [DefaultValue("")]
            [ProtoMember(4, IsRequired = false, Name = @"PassIcon", DataFormat = ProtoBuf.DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(5, IsRequired = false, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Rank
            {
                get { return _Rank; }
                set { _Rank = value; }
            }

            /// <summary>
            /// Score is an unsigned varint: values below 128 take one byte, and values up to 16383
            /// take two.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(6, IsRequired = false, Name = @"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Score
            {
                get { return _Score; }
                set { _Score = value; }
            }

            [DefaultValue(false)]
            [ProtoMember(7, IsRequired = false, Name = @"IsFollow", DataFormat = ProtoBuf.DataFormat.Default)]
            public bool IsFollow
            {
                get { return _IsFollow; }
                set { _IsFollow = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(8, IsRequired = false, Name = @"Kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Kind
            {
                get { return _Kind; }
                set { _Kind = value; }
            }

            /// <summary>
            /// Per-entry extension store, created lazily when createIfMissing is true.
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

/*
 * protobuf-net reply listing match records: a repeated tag-1 field of nested MatchData messages.
 * Each MatchData has Time, NickName, SceneID, Rank, Score, AnimalID, Icon and PassIcon under tags
 * 1 to 8. Numbers are optional varints and strings are length-delimited, both omitted when equal
 * to their defaults. Unknown fields are kept at both levels.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetMatchList")]
    public class RetMatchList : IExtensible
    {
        /// <summary>
        /// Created once with no setter, so decoding appends into this list; a reply with no entries
        /// leaves it empty.
        /// </summary>
        private readonly List<MatchData> _Datas = new List<MatchData>();
        private IExtension extensionObject;

        public RetMatchList() {}


        /// <summary>
        /// Entries keep wire order, which is the order the list exposes them.
        /// </summary>
        [ProtoMember(1, Name=@"Datas", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<MatchData> Datas { get { return _Datas; } }

        [global::System.Serializable, ProtoContract(Name=@"MatchData")]
        public class MatchData : IExtensible
        {
            /// <summary>
            /// Initial values mirror the DefaultValue attributes: after decoding, a missing field
            /// cannot be told apart from a zero or empty one.
            /// </summary>
            private uint _Time = default(uint);
            private string _NickName = "";
            private uint _SceneID = default(uint);
            private uint _Rank = default(uint);
            private uint _Score = default(uint);
            private uint _AnimalID = default(uint);
            private uint _Icon = default(uint);
            private string _PassIcon = "";
            private IExtension extensionObject;

            public MatchData() {}


            /// <summary>
            /// Time is a bare uint; no unit or epoch is fixed here.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(1, IsRequired = false, Name = @"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Time
            {
                get { return _Time; }
                set { _Time = value; }
            }

            [DefaultValue("")]
            [ProtoMember(2, IsRequired = false, Name = @"NickName", DataFormat = ProtoBuf.DataFormat.Default)]
            public string NickName
            {
                get { return _NickName; }
                set { _NickName = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(3, IsRequired = false, Name = @"SceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint SceneID
            {
                get { return _SceneID; }
                set { _SceneID = value; }
            }

            /// <summary>
            /// Rank and Score are independent values; nothing here checks them against each other.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(4, IsRequired = false, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Rank
            {
                get { return _Rank; }
                set { _Rank = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(5, IsRequired = false, Name = @"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Score
            {
                get { return _Score; }
                set { _Score = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(6, IsRequired = false, Name = @"AnimalID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint AnimalID
            {
                get { return _AnimalID; }
                set { _AnimalID = value; }
            }

            /// <summary>
            /// Icon and PassIcon are separate fields, numeric under tag 7 and string under tag 8,
            /// and both may be set at once.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(7, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }

            [DefaultValue("")]
            [ProtoMember(8, IsRequired = false, Name = @"PassIcon", DataFormat = ProtoBuf.DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            /// <summary>
            /// Stores unknown fields found in a single match entry.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// Stores unknown fields at the top level of the reply.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * protobuf-net contract for a black-list reply: a repeated tag-1 field of nested BlackUser
 * messages. Each BlackUser carries Id, Account, Icon, PassIcon, State, BeEatNum and BeEatTime
 * under tags 1 to 7. Scalar fields are optional and omitted when equal to their defaults. Both
 * levels keep unknown fields so they survive re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetBlackList")]
    public class RetBlackList : IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net appends decoded entries into
        /// it; an empty reply leaves it empty, not null.
        /// </summary>
        private readonly List<BlackUser> _players = new List<BlackUser>();
        private IExtension extensionObject;

        public RetBlackList() {}


        /// <summary>
        /// Each BlackUser is written as its own length-delimited entry under tag 1, in list order.
        /// </summary>
        [ProtoMember(1, Name=@"players", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<BlackUser> players { get { return _players; } }

        /// <summary>
        /// Nested message type whose tags are numbered separately from the outer message's.
        /// </summary>
        [global::System.Serializable, ProtoContract(Name=@"BlackUser")]
        public class BlackUser : IExtensible
        {
            /// <summary>
            /// Initial values match the DefaultValue attributes, so a missing field and a default
            /// one read alike.
            /// </summary>
            private ulong _Id = default(ulong);
            private string _Account = "";
            private uint _Icon = default(uint);
            private string _PassIcon = "";
            private uint _State = default(uint);
            private uint _BeEatNum = default(uint);
            private uint _BeEatTime = default(uint);
            private IExtension extensionObject;

            public BlackUser() {}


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
            [ProtoMember(5, IsRequired = false, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }

            /// <summary>
            /// BeEatNum and BeEatTime are bare uints; no unit or range is enforced here.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(6, IsRequired = false, Name = @"BeEatNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint BeEatNum
            {
                get { return _BeEatNum; }
                set { _BeEatNum = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(7, IsRequired = false, Name = @"BeEatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint BeEatTime
            {
                get { return _BeEatTime; }
                set { _BeEatTime = value; }
            }

            /// <summary>
            /// Unknown fields inside each entry are kept per entry, separate from the outer
            /// message's store.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// Holds unknown fields found at the top level of the reply.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Defines a reply holding a repeated list of BanInfoMsg records under tag 1, with BanInfoMsg
 * nested inside RetBanInfoList. Each record has two required fields, the string Id and the
 * unsigned ToId. It also has nine optional fields, which protobuf-net skips while they equal their
 * declared defaults. Both levels keep unknown tags in their own extension object, so unrecognised
 * fields inside a record stay with that record when it is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetBanInfoList")]
    public class RetBanInfoList : IExtensible
    {
        private readonly List<BanInfoMsg> _Data = new List<BanInfoMsg>();
        private IExtension extensionObject;

        public RetBanInfoList() {}


        /// <summary>
        /// Readonly and get-only: callers add records to this list, and deserializing into an
        /// existing instance appends to it; an empty list writes nothing.
        /// </summary>
        [ProtoMember(1, Name=@"Data", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<BanInfoMsg> Data { get { return _Data; } }

        /// <summary>
        /// Nested type, so code outside names it RetBanInfoList.BanInfoMsg, while its contract name
        /// is just BanInfoMsg.
        /// </summary>
        [global::System.Serializable, ProtoContract(Name=@"BanInfoMsg")]
        public class BanInfoMsg : IExtensible
        {
            /// <summary>
            /// Id has no initializer, so it is null on a fresh record until set or read. Account,
            /// PassIcon and Remark, by contrast, start as empty strings.
            /// </summary>
            private string _Id;
            private ulong _ToId;
            private string _Account = "";
            private uint _Sex = default(uint);
            private long _Time = default(long);
            private uint _State = default(uint);
            private uint _Icon = default(uint);
            private string _PassIcon = "";
            private uint _VipLevel = default(uint);
            private uint _VipCard = default(uint);
            private string _Remark = "";
            private IExtension extensionObject;

            public BanInfoMsg() {}


            /// <summary>
            /// DataFormat.Default on a string means a length-prefixed UTF-8 value, whereas ToId
            /// beside it is a varint number.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = ProtoBuf.DataFormat.Default)]
            public string Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            [ProtoMember(2, IsRequired = true, Name = @"ToId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public ulong ToId
            {
                get { return _ToId; }
                set { _ToId = value; }
            }

            [DefaultValue("")]
            [ProtoMember(3, IsRequired = false, Name = @"Account", DataFormat = ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(4, IsRequired = false, Name = @"Sex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }

            /// <summary>
            /// Signed 64-bit varint: a negative Time is sign-extended and takes ten bytes, while 0
            /// is skipped as the default.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(5, IsRequired = false, Name = @"Time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public long Time
            {
                get { return _Time; }
                set { _Time = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(6, IsRequired = false, Name = @"State", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(7, IsRequired = false, Name = @"Icon", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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

            [DefaultValue(0)]
            [ProtoMember(9, IsRequired = false, Name = @"VipLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint VipLevel
            {
                get { return _VipLevel; }
                set { _VipLevel = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(10, IsRequired = false, Name = @"VipCard", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint VipCard
            {
                get { return _VipCard; }
                set { _VipCard = value; }
            }

            /// <summary>
            /// Remark has the highest tag, 11, and is omitted while empty, so a record without a
            /// remark spends no bytes on it.
            /// </summary>
            [DefaultValue("")]
            [ProtoMember(11, IsRequired = false, Name = @"Remark", DataFormat = ProtoBuf.DataFormat.Default)]
            public string Remark
            {
                get { return _Remark; }
                set { _Remark = value; }
            }

            /// <summary>
            /// Each record owns its own extension store, which is created on first request only
            /// when createIfMissing is true.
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

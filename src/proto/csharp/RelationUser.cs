/*
 * protobuf-net contract used as the entry type of RetFollowList, with Id, Account, Icon, PassIcon,
 * Sex, State, RelType, Fans, Follows, FollowTime, Remark and IsBan under tags 1 to 12. Every field
 * is optional. Numbers are varint encoded and strings are length-delimited, and any field equal to
 * its default is omitted when written. Unknown tags read from the wire are kept in the extension
 * object and written back out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RelationUser")]
    public class RelationUser : IExtensible
    {
        /// <summary>
        /// Initial values match the DefaultValue attributes, so a field absent from the message
        /// reads the same as one sent with its default.
        /// </summary>
        private ulong _Id = default(ulong);
        private string _Account = "";
        private uint _Icon = default(uint);
        private string _PassIcon = "";
        private uint _Sex = default(uint);
        private uint _State = default(uint);
        private uint _RelType = default(uint);
        private uint _Fans = default(uint);
        private uint _Follows = default(uint);
        private uint _FollowTime = default(uint);
        private string _Remark = "";
        private uint _IsBan = default(uint);
        private IExtension extensionObject;

        public RelationUser() {}


        /// <summary>
        /// Tag numbers are the wire contract with the sender; renumbering or reusing one misreads
        /// existing data.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Strings start as empty rather than null, and an empty Account is not written.
        /// </summary>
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

        /// <summary>
        /// Sex is carried as a bare uint; nothing here restricts its range.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RelType
        {
            get { return _RelType; }
            set { _RelType = value; }
        }

        /// <summary>
        /// Fans and Follows are varint uints, so values below 128 take one byte.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"Fans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Fans
        {
            get { return _Fans; }
            set { _Fans = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"Follows", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Follows
        {
            get { return _Follows; }
            set { _Follows = value; }
        }

        /// <summary>
        /// FollowTime is a bare uint with no unit or epoch fixed here.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = @"FollowTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FollowTime
        {
            get { return _FollowTime; }
            set { _FollowTime = value; }
        }

        [DefaultValue("")]
        [ProtoMember(11, IsRequired = false, Name = @"Remark", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        /// <summary>
        /// IsBan is a uint rather than a bool, so any nonzero value passes through unchanged.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = @"IsBan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint IsBan
        {
            get { return _IsBan; }
            set { _IsBan = value; }
        }

        /// <summary>
        /// Explicit IExtensible member that protobuf-net uses to store and replay unknown fields;
        /// with createIfMissing false it returns null when none were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

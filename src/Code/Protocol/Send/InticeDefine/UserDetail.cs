/*
 * Defines a protobuf-net message describing a user with six optional fields. RetChatPrivate nests
 * it as FromDetail and ToDetail. Each field is omitted when it equals its DefaultValue: 0 for
 * numbers and an empty string for text. So an absent field and a default field decode the same
 * way. Unknown fields survive through the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    [Serializable, ProtoContract(Name = @"UserDetail")]
    public class UserDetail : IExtensible
    {

        /// <summary>
        /// A ulong sent as a plain varint under TwosComplement.
        /// </summary>
        private ulong _Id = default(ulong);

        [ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Starts empty rather than null, so reading Account never gives null unless it is set to
        /// null.
        /// </summary>
        private string _Account = "";

        [ProtoMember(2, IsRequired = false, Name = @"Account", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        private uint _Sex = default(uint);

        [ProtoMember(3, IsRequired = false, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        /// <summary>
        /// A uint sent as field 4. PassIcon, field 5, is a separate string field.
        /// </summary>
        private uint _Icon = default(uint);

        [ProtoMember(4, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private string _PassIcon = "";

        [ProtoMember(5, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }

        private uint _State = default(uint);

        [ProtoMember(6, IsRequired = false, Name = @"State", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

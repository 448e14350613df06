/*
 * Declares the UserData protobuf-net message, which RetIntoRoom.UData and
 * RetRoomTeamList.TeamData.Mems nest. All eleven fields at tags 1 to 11 are optional, and each
 * starts at the value its DefaultValue names, 0 or "", so a field left there is omitted on write
 * and keeps that value when absent on read. An instance with no fields set and no captured unknown
 * tags therefore encodes to zero bytes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserData")]
    public class UserData : global::ProtoBuf.IExtensible
    {
        public UserData() { }

        /// <summary>
        /// Even UId is optional here, so a UserData with UId 0 carries no tag 1, and a reader sees
        /// UId 0.
        /// </summary>
        private ulong _UId = default(ulong);
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"UId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong UId
        {
            get { return _UId; }
            set { _UId = value; }
        }
        /// <summary>
        /// Account, PassIcon and Name start as "" rather than null, so none of them is written
        /// until it holds non-empty text, which then goes out as length-prefixed UTF-8.
        /// </summary>
        private string _Account = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        private uint _Icon;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// PassIcon is a string while Icon is a uint, so the two travel under different wire types:
        /// tag 4 length-delimited and tag 3 varint.
        /// </summary>
        private string _PassIcon = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        private uint _Sex;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }
        private uint _Level;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        /// <summary>
        /// Scores = 1000 encodes as key 0x38 then varint 0xE8 0x07; values up to 127 fit in one
        /// byte.
        /// </summary>
        private uint _Scores;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }
        private string _Name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Priv, VipLevel and VipCard follow the same pattern and use the last three tags, 9 to 11;
        /// giving an existing tag number to a new field would change how bytes already in that
        /// format decode.
        /// </summary>
        private uint _Priv;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Priv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Priv
        {
            get { return _Priv; }
            set { _Priv = value; }
        }
        private uint _VipLevel;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"VipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint VipLevel
        {
            get { return _VipLevel; }
            set { _VipLevel = value; }
        }
        private uint _VipCard;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"VipCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint VipCard
        {
            get { return _VipCard; }
            set { _VipCard = value; }
        }
        /// <summary>
        /// The extension object holds any tags other than 1 to 11 found while decoding. It is
        /// created only when the serializer asks with createIfMissing true, and its contents are
        /// written back when this UserData is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Declares the RetRoomInvite protobuf-net message. Only LeaderId at tag 1 is required. The ten
 * fields at tags 2 to 11 are optional, and each starts at the value its DefaultValue names, so a
 * field left at 0 or "" is omitted on write and keeps that value when absent on read. InvId,
 * InvName, InvIcon, InvPassIcon, InvLevel, InvScores, IVipLevel and IVipCard have the same types
 * as the matching UserData fields but are flattened in here under their own tag numbers. Unknown
 * tags land in the extension object.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRoomInvite")]
    public class RetRoomInvite : global::ProtoBuf.IExtensible
    {
        public RetRoomInvite() { }

        /// <summary>
        /// LeaderId is always written, even when 0, so this message never encodes to an empty body.
        /// </summary>
        private ulong _LeaderId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong LeaderId
        {
            get { return _LeaderId; }
            set { _LeaderId = value; }
        }
        /// <summary>
        /// With DefaultValue 0, an InvId of 0 is skipped on write, and a decoder that sees no tag 2
        /// keeps the initial 0.
        /// </summary>
        private ulong _InvId;
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"InvId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong InvId
        {
            get { return _InvId; }
            set { _InvId = value; }
        }
        /// <summary>
        /// InvName is initialized to "" so that, with the matching DefaultValue, an unset InvName
        /// is omitted instead of being sent as a zero-length string.
        /// </summary>
        private string _InvName = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"InvName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string InvName
        {
            get { return _InvName; }
            set { _InvName = value; }
        }
        private uint _InvIcon;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"InvIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint InvIcon
        {
            get { return _InvIcon; }
            set { _InvIcon = value; }
        }
        /// <summary>
        /// InvPassIcon is a string, not a uint like InvIcon, so it goes out as length-prefixed
        /// UTF-8 under tag 5 whenever it is non-empty.
        /// </summary>
        private string _InvPassIcon = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"InvPassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string InvPassIcon
        {
            get { return _InvPassIcon; }
            set { _InvPassIcon = value; }
        }
        private uint _InvLevel;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"InvLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint InvLevel
        {
            get { return _InvLevel; }
            set { _InvLevel = value; }
        }
        private uint _Model;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        /// <summary>
        /// A score of 300 is written as tag 8 key 0x40 followed by varint bytes 0xAC 0x02; a score
        /// of 0 is not written at all.
        /// </summary>
        private uint _InvScores;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"InvScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint InvScores
        {
            get { return _InvScores; }
            set { _InvScores = value; }
        }
        private uint _IVipLevel;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"IVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint IVipLevel
        {
            get { return _IVipLevel; }
            set { _IVipLevel = value; }
        }
        private uint _IVipCard;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"IVipCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint IVipCard
        {
            get { return _IVipCard; }
            set { _IVipCard = value; }
        }
        /// <summary>
        /// InvType has the same name and type as ReqRoomInvite.InvType, but it sits at tag 11 here
        /// rather than tag 2.
        /// </summary>
        private uint _InvType;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"InvType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint InvType
        {
            get { return _InvType; }
            set { _InvType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

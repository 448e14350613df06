/*
 * Declares the ReqDoRoomInvite protobuf-net message with two required varint fields, the ulong
 * LeaderId at tag 1 and the uint Options at tag 2, both written even when zero.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqDoRoomInvite")]
    public class ReqDoRoomInvite : global::ProtoBuf.IExtensible
    {
        public ReqDoRoomInvite() { }

        private ulong _LeaderId;
        /// <summary>
        /// Tag 1 as a varint gives key byte 0x08, so LeaderId = 5 encodes as 0x08 0x05, while the
        /// largest ulong needs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong LeaderId
        {
            get { return _LeaderId; }
            set { _LeaderId = value; }
        }
        private uint _Options;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Options", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Options
        {
            get { return _Options; }
            set { _Options = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

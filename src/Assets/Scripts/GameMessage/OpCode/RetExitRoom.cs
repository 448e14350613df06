/*
 * Declares the RetExitRoom protobuf-net message: a required uint TeamId at tag 1 and a required
 * ulong UId at tag 2, both plain varints written even when zero.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetExitRoom")]
    public class RetExitRoom : global::ProtoBuf.IExtensible
    {
        public RetExitRoom() { }

        private uint _TeamId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TeamId
        {
            get { return _TeamId; }
            set { _TeamId = value; }
        }
        /// <summary>
        /// Varint length grows with the value: UId = 127 takes one byte after the 0x10 key, and UId
        /// = 128 takes two (0x80 0x01).
        /// </summary>
        private ulong _UId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong UId
        {
            get { return _UId; }
            set { _UId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

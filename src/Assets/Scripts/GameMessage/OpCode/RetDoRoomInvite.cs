/*
 * Declares the RetDoRoomInvite protobuf-net message with a single required uint, RetCode, at tag
 * 1.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetDoRoomInvite")]
    public class RetDoRoomInvite : global::ProtoBuf.IExtensible
    {
        public RetDoRoomInvite() { }

        /// <summary>
        /// Because RetCode is required, a value of 0 is still written by this class, as bytes 0x08
        /// 0x00.
        /// </summary>
        private uint _RetCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RetCode
        {
            get { return _RetCode; }
            set { _RetCode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

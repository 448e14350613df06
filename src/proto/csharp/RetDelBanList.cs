/*
 * Carries the same two optional fields as the ban list reply, Ret under tag 1 and Uid under tag 2,
 * each omitted while 0. With Ret = 1 and Uid = 0, the whole message is the two bytes 08 01.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetDelBanList")]
    public class RetDelBanList : IExtensible
    {
        private uint _Ret = default(uint);
        private ulong _Uid;
        private IExtension extensionObject;

        public RetDelBanList() {}


        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"Ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Ret
        {
            get { return _Ret; }
            set { _Ret = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        /// <summary>
        /// Lazily created store for tags this class does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Declares the ReqRoomInvite protobuf-net message: a repeated ulong Ids list at tag 1 and an
 * optional uint InvType at tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqRoomInvite")]
    public class ReqRoomInvite : global::ProtoBuf.IExtensible
    {
        public ReqRoomInvite() { }
        
        /// <summary>
        /// The list is read-only and created up front, so callers fill it with Add. protobuf-net
        /// writes one unpacked tag-1 varint per element and nothing for an empty list, and it
        /// appends decoded items to this same list.
        /// </summary>
        private readonly List<ulong> _Ids = new List<ulong>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<ulong> Ids
        {
            get { return _Ids; }
        }
    
        private uint _InvType;
        /// <summary>
        /// An InvType of 0 matches the DefaultValue and is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"InvType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

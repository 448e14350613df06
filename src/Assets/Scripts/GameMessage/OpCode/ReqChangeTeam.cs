/*
 * Declares the protobuf-net contract for the ReqChangeTeam message. OldTId and NewTId are required
 * uint varints at tags 1 and 2 and are always written, while UserId at tag 3 is optional. Unknown
 * tags read in are kept in a lazily created extension object, so they are written back out when
 * the message is serialized again.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqChangeTeam")]
    public class ReqChangeTeam : global::ProtoBuf.IExtensible
    {
        public ReqChangeTeam() { }

        private uint _OldTId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OldTId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint OldTId
        {
            get { return _OldTId; }
            set { _OldTId = value; }
        }
        private uint _NewTId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"NewTId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NewTId
        {
            get { return _NewTId; }
            set { _NewTId = value; }
        }
        private ulong _UserId;
        /// <summary>
        /// With DefaultValue 0, a UserId of 0 is left off the wire, and a decoder keeps the field's
        /// initial 0, so 0 and absent read back the same.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"UserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Declares the ReqRoomTeamList protobuf-net message, which has no fields of its own, so it encodes
 * to an empty body unless the extension object holds captured unknown tags.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqRoomTeamList")]
    public class ReqRoomTeamList : global::ProtoBuf.IExtensible
    {
        public ReqRoomTeamList() { }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

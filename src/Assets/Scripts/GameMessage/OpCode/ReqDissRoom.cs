/*
 * Declares the field-less ReqDissRoom protobuf-net message; it encodes to an empty body unless its
 * extension object has captured unknown tags, which are then written back out.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqDissRoom")]
    public class ReqDissRoom : global::ProtoBuf.IExtensible
    {
        public ReqDissRoom() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Defines a protobuf-net message with no fields. Its extension object still keeps unknown fields
 * from the wire.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [Serializable, ProtoContract(Name = @"MsgChatSynSet")]
    public class MsgChatSynSet : IExtensible
    {

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

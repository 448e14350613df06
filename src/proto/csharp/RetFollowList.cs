/*
 * protobuf-net reply holding a repeated tag-1 list of RelationUser entries. The getter-only list
 * is filled in place on decode and stays empty when no entries are sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetFollowList")]
    public class RetFollowList : IExtensible
    {
        private readonly List<RelationUser> _Players = new List<RelationUser>();
        private IExtension extensionObject;

        public RetFollowList() {}


        [ProtoMember(1, Name=@"Players", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<RelationUser> Players { get { return _Players; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

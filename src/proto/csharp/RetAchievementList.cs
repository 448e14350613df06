/*
 * Carries a repeated list of unsigned values under tag 1, unpacked: [3, 5] serializes as 08 03 08
 * 05. Reading into an existing instance appends to the readonly list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetAchievementList")]
    public class RetAchievementList : IExtensible
    {
        private readonly List<uint> _achlist = new List<uint>();
        private IExtension extensionObject;

        public RetAchievementList() {}


        [ProtoMember(1, Name=@"achlist", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> achlist { get { return _achlist; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

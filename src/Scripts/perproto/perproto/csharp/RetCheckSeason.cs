/*
 * Carries a season check reply as a protobuf-net message: five required unsigned values that pair
 * old with new, plus a repeated list of ObjNode entries. The serializer maps each property to its
 * tag number. Tags read from the wire that the class does not declare are kept in the extension
 * object, so they are written back out when the message is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetCheckSeason")]
    public class RetCheckSeason : IExtensible
    {
        private uint _OldSeason;
        private uint _OldLevel;
        private uint _OldScores;
        private uint _NewLevel;
        private uint _NewScores;
        private readonly List<ObjNode> _Objs = new List<ObjNode>();
        private IExtension extensionObject;

        public RetCheckSeason() {}


        /// <summary>
        /// IsRequired = true makes protobuf-net write tags 1 to 5 even when a value is 0, so
        /// OldSeason = 0 still costs two bytes, 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"OldSeason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint OldSeason
        {
            get { return _OldSeason; }
            set { _OldSeason = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"OldLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint OldLevel
        {
            get { return _OldLevel; }
            set { _OldLevel = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"OldScores", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint OldScores
        {
            get { return _OldScores; }
            set { _OldScores = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"NewLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint NewLevel
        {
            get { return _NewLevel; }
            set { _NewLevel = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"NewScores", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint NewScores
        {
            get { return _NewScores; }
            set { _NewScores = value; }
        }

        [ProtoMember(6, Name=@"Objs", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<ObjNode> Objs { get { return _Objs; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

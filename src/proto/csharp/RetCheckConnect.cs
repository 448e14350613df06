/*
 * Reply with one required bool, NeedConn, which is written even when false, and four optional
 * unsigned values (Model, ETime, RoomId, Sceneid) that are skipped while 0. A reader therefore
 * sees 0 both for a value sent as 0 and for one never sent.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetCheckConnect")]
    public class RetCheckConnect : IExtensible
    {
        private bool _NeedConn;
        private uint _Model = default(uint);
        private uint _ETime = default(uint);
        private uint _RoomId = default(uint);
        private uint _Sceneid = default(uint);
        private IExtension extensionObject;

        public RetCheckConnect() {}


        /// <summary>
        /// Required bool: false still costs two bytes, 08 00, and true is 08 01.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"NeedConn", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool NeedConn
        {
            get { return _NeedConn; }
            set { _NeedConn = value; }
        }

        /// <summary>
        /// Each optional field here has [DefaultValue(0)], so setting one to 0 removes it from the
        /// output instead of sending an explicit zero.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"Model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"ETime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ETime
        {
            get { return _ETime; }
            set { _ETime = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"Sceneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sceneid
        {
            get { return _Sceneid; }
            set { _Sceneid = value; }
        }

        /// <summary>
        /// Keeps tags that arrive on the wire but are not declared here in extensionObject, so they
        /// are re-emitted on serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

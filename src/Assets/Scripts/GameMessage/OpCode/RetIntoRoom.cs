/*
 * Declares the RetIntoRoom protobuf-net message: a required uint TeamId at tag 1 and a required
 * UserData sub-message at tag 2.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetIntoRoom")]
    public class RetIntoRoom : global::ProtoBuf.IExtensible
    {
        public RetIntoRoom() { }

        private uint _TeamId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TeamId
        {
            get { return _TeamId; }
            set { _TeamId = value; }
        }
        /// <summary>
        /// UData starts null. A set value is written as a length-prefixed nested UserData whose
        /// optional fields are omitted at their defaults, so an all-default UserData goes out as
        /// tag 2 with length 0 (0x12 0x00).
        /// </summary>
        private UserData _UData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UserData UData
        {
            get { return _UData; }
            set { _UData = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

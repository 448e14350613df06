/*
 * Declares the RetChangeTeam protobuf-net message with three required varint fields: OldTId and
 * NewTId as uint at tags 1 and 2, and UId as ulong at tag 3, all written even when zero.
 */
using System;
using ProtoBuf;

    namespace usercmd
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChangeTeam")]
        public class RetChangeTeam : global::ProtoBuf.IExtensible
        {
            public RetChangeTeam() { }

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
            /// <summary>
            /// In ReqChangeTeam, UserId is optional and dropped at 0, but UId here is required, so
            /// a 0 is still encoded, as bytes 0x18 0x00.
            /// </summary>
            private ulong _UId;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong UId
            {
                get { return _UId; }
                set { _UId = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

/*
 * Declares the RetRChgName protobuf-net message, which pairs a required ulong UId at tag 1 with a
 * required string Name at tag 2.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRChgName")]
    public class RetRChgName : global::ProtoBuf.IExtensible
    {
        public RetRChgName() { }

        private ulong _UId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"UId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong UId
        {
            get { return _UId; }
            set { _UId = value; }
        }
        /// <summary>
        /// In ReqRChgName, Name is at tag 1, but here it is at tag 2; tag numbers, not property
        /// names, decide where a decoded value lands. Name also starts null.
        /// </summary>
        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

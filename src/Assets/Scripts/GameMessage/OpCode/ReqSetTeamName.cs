/*
 * Declares the ReqSetTeamName protobuf-net message: a required uint TeamId at tag 1 and a required
 * string TName at tag 2, both always written.
 */
using System;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqSetTeamName")]
    public class ReqSetTeamName : global::ProtoBuf.IExtensible
    {
        public ReqSetTeamName() { }

        private uint _TeamId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TeamId
        {
            get { return _TeamId; }
            set { _TeamId = value; }
        }
        /// <summary>
        /// TName has no initializer and is null until assigned; once set it is written as tag 2
        /// length-delimited UTF-8, e.g. "ab" as 0x12 0x02 'a' 'b'.
        /// </summary>
        private string _TName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"TName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TName
        {
            get { return _TName; }
            set { _TName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Defines a protobuf-net message carrying text, a talk id, a uint time and two nested UserDetail
 * messages for sender and receiver. Text is field 1 and TalkId is field 2 here, the reverse of
 * MsgChatTalk.Talk. Each message matches its peer only by its own numbering.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    [Serializable, ProtoContract(Name = @"RetChatPrivate")]
    public class RetChatPrivate : IExtensible
    {

        private string _Text = "";

        [ProtoMember(1, IsRequired = false, Name = @"Text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        private ulong _TalkId = default(ulong);

        [ProtoMember(2, IsRequired = false, Name = @"TalkId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong TalkId
        {
            get { return _TalkId; }
            set { _TalkId = value; }
        }

        private uint _Time = default(uint);

        [ProtoMember(3, IsRequired = false, Name = @"Time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        /// <summary>
        /// Null is the default, so an unset detail is omitted and an absent one reads back null.
        /// Check it before reading its fields.
        /// </summary>
        private UserDetail _FromDetail = null;

        [ProtoMember(4, IsRequired = false, Name = @"FromDetail", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public UserDetail FromDetail
        {
            get { return _FromDetail; }
            set { _FromDetail = value; }
        }

        private UserDetail _ToDetail = null;

        [ProtoMember(5, IsRequired = false, Name = @"ToDetail", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public UserDetail ToDetail
        {
            get { return _ToDetail; }
            set { _ToDetail = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

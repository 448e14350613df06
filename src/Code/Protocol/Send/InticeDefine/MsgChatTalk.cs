/*
 * Defines a protobuf-net message holding a user id and a repeated list of nested Talk entries.
 * Each Talk carries an id, text and a uint time. The numbers in ProtoMember identify fields on the
 * wire, so they must match the peer's schema; names do not matter there. Unknown fields are kept
 * in each object's extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    [Serializable, ProtoContract(Name = @"MsgChatTalk")]
    public class MsgChatTalk : IExtensible
    {

        /// <summary>
        /// Because the value equals its DefaultValue, 0 is not written, and it reads back as 0 when
        /// absent.
        /// </summary>
        private ulong _UserId = default(ulong);

        /// <summary>
        /// TwosComplement encodes the id as a plain varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"UserId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        /// <summary>
        /// The list is read-only with a getter only, so it cannot be replaced. Callers fill it with
        /// Add, and protobuf-net appends decoded entries to this same list.
        /// </summary>
        private readonly List<Talk> _Talks = new List<Talk>();

        [ProtoMember(2, Name = @"Talks", DataFormat = DataFormat.Default)]
        public List<Talk> Talks
        {
            get { return _Talks; }
        }

        /// <summary>
        /// Talk is its own message, so its field numbers start again at 1.
        /// </summary>
        [Serializable, ProtoContract(Name = @"Talk")]
        public class Talk : IExtensible
        {

            private ulong _TalkId = default(ulong);

            [ProtoMember(1, IsRequired = false, Name = @"TalkId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(ulong))]
            public ulong TalkId
            {
                get { return _TalkId; }
                set { _TalkId = value; }
            }

            /// <summary>
            /// Starts as an empty string rather than null. An empty string equals DefaultValue, so
            /// it is not written.
            /// </summary>
            private string _Text = "";

            [ProtoMember(2, IsRequired = false, Name = @"Text", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string Text
            {
                get { return _Text; }
                set { _Text = value; }
            }

            private uint _Time = default(uint);

            [ProtoMember(3, IsRequired = false, Name = @"Time", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(uint))]
            public uint Time
            {
                get { return _Time; }
                set { _Time = value; }
            }

            private IExtension extensionObject;

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

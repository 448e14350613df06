/*
 * protobuf-net reply listing honor records: a repeated tag-1 field of nested HonorUser messages.
 * Each HonorUser has optional Season, Level and Scores varints under tags 1 to 3. Zero values are
 * omitted on write and read back as zero. Unknown fields are retained at both levels.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetHonorList")]
    public class RetHonorList : IExtensible
    {
        /// <summary>
        /// Getter-only list filled in place during decoding; it is empty, never null, when no
        /// entries arrive.
        /// </summary>
        private readonly List<HonorUser> _Honors = new List<HonorUser>();
        private IExtension extensionObject;

        public RetHonorList() {}


        [ProtoMember(1, Name=@"Honors", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<HonorUser> Honors { get { return _Honors; } }

        [global::System.Serializable, ProtoContract(Name=@"HonorUser")]
        public class HonorUser : IExtensible
        {
            /// <summary>
            /// All three fields start at 0, matching their DefaultValue, so an entry with nothing
            /// set has an empty body.
            /// </summary>
            private uint _Season = default(uint);
            private uint _Level = default(uint);
            private uint _Scores = default(uint);
            private IExtension extensionObject;

            public HonorUser() {}


            [DefaultValue(0)]
            [ProtoMember(1, IsRequired = false, Name = @"Season", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Season
            {
                get { return _Season; }
                set { _Season = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(2, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Level
            {
                get { return _Level; }
                set { _Level = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(3, IsRequired = false, Name = @"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Scores
            {
                get { return _Scores; }
                set { _Scores = value; }
            }

            /// <summary>
            /// Keeps unknown fields of each honor entry for re-serialization.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// Keeps unknown top-level fields of the reply.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * protobuf-net reply listing photos: a repeated tag-1 field of nested PhotoInfo messages. Each
 * PhotoInfo carries string Id, Thumb198 and UploadUrl, a uint State, an IsPraise bool, and LaudNum
 * and ShowNum under tags 1 to 7. Optional fields equal to their defaults are skipped on write.
 * Unknown fields are retained at both levels.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    [Serializable, ProtoContract(Name=@"RetPhotoList")]
    public class RetPhotoList : IExtensible
    {
        /// <summary>
        /// Filled in place by the decoder because there is no setter; stays empty when the reply
        /// lists no photos.
        /// </summary>
        private readonly List<PhotoInfo> _Data = new List<PhotoInfo>();
        private IExtension extensionObject;

        public RetPhotoList() {}


        [ProtoMember(1, Name=@"Data", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PhotoInfo> Data { get { return _Data; } }

        [global::System.Serializable, ProtoContract(Name=@"PhotoInfo")]
        public class PhotoInfo : IExtensible
        {
            /// <summary>
            /// Unlike the numeric IDs in the other messages here, this Id is a string and defaults
            /// to empty.
            /// </summary>
            private string _Id = "";
            private string _Thumb198 = "";
            private string _UploadUrl = "";
            private uint _State = default(uint);
            private bool _IsPraise = default(bool);
            private uint _LaudNum = default(uint);
            private uint _ShowNum = default(uint);
            private IExtension extensionObject;

            public PhotoInfo() {}


            [DefaultValue("")]
            [ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = ProtoBuf.DataFormat.Default)]
            public string Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            [DefaultValue("")]
            [ProtoMember(2, IsRequired = false, Name = @"Thumb198", DataFormat = ProtoBuf.DataFormat.Default)]
            public string Thumb198
            {
                get { return _Thumb198; }
                set { _Thumb198 = value; }
            }

            [DefaultValue("")]
            [ProtoMember(3, IsRequired = false, Name = @"UploadUrl", DataFormat = ProtoBuf.DataFormat.Default)]
            public string UploadUrl
            {
                get { return _UploadUrl; }
                set { _UploadUrl = value; }
            }

            /// <summary>
            /// State is a bare uint with no range enforced here.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(4, IsRequired = false, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }

            /// <summary>
            /// The bool travels as a varint 0 or 1; false is the default and is not written.
            /// </summary>
            [DefaultValue(false)]
            [ProtoMember(5, IsRequired = false, Name = @"IsPraise", DataFormat = ProtoBuf.DataFormat.Default)]
            public bool IsPraise
            {
                get { return _IsPraise; }
                set { _IsPraise = value; }
            }

            /// <summary>
            /// LaudNum and ShowNum are varint uints, so values below 128 take one byte each.
            /// </summary>
            [DefaultValue(0)]
            [ProtoMember(6, IsRequired = false, Name = @"LaudNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint LaudNum
            {
                get { return _LaudNum; }
                set { _LaudNum = value; }
            }

            [DefaultValue(0)]
            [ProtoMember(7, IsRequired = false, Name = @"ShowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint ShowNum
            {
                get { return _ShowNum; }
                set { _ShowNum = value; }
            }

            /// <summary>
            /// Keeps unknown fields of each photo entry for re-serialization.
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

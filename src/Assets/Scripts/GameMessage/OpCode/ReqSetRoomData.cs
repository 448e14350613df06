/*
 * Declares the ReqSetRoomData protobuf-net message, a flat record of eight fields. Name, Model and
 * Priv at tags 1 to 3 are required and always written. GTime, CanJoin, Passwd, TeamNum and MemNum
 * at tags 4 to 8 are optional, and each one's DefaultValue matches its initial field value, so a
 * field left at that value is omitted and reads back unchanged. Unknown tags go to the extension
 * object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqSetRoomData")]
    public class ReqSetRoomData : global::ProtoBuf.IExtensible
    {
        public ReqSetRoomData() { }

        /// <summary>
        /// Name is required but has no initializer, so it is null until the caller sets it.
        /// </summary>
        private string _Name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private uint _Model;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        private uint _Priv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Priv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Priv
        {
            get { return _Priv; }
            set { _Priv = value; }
        }
        private uint _GTime;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"GTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint GTime
        {
            get { return _GTime; }
            set { _GTime = value; }
        }
        /// <summary>
        /// false is the default, so only CanJoin = true reaches the wire, as tag 5 varint 1 (bytes
        /// 0x28 0x01).
        /// </summary>
        private bool _CanJoin = default(bool);
        [global::System.ComponentModel.DefaultValue(false)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"CanJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool CanJoin
        {
            get { return _CanJoin; }
            set { _CanJoin = value; }
        }
        /// <summary>
        /// Passwd starts as an empty string that matches its DefaultValue, so an unset Passwd is
        /// omitted rather than sent as a zero-length string; a non-empty one is length-prefixed
        /// UTF-8 under tag 6.
        /// </summary>
        private string _Passwd = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Passwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Passwd
        {
            get { return _Passwd; }
            set { _Passwd = value; }
        }
        /// <summary>
        /// TeamNum and MemNum, like GTime, drop out of the message when 0, so a receiver cannot
        /// tell 0 from unset.
        /// </summary>
        private uint _TeamNum;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"TeamNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TeamNum
        {
            get { return _TeamNum; }
            set { _TeamNum = value; }
        }
        private uint _MemNum;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"MemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MemNum
        {
            get { return _MemNum; }
            set { _MemNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

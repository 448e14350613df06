/*
 * Declares the RetRoomTeamList protobuf-net message and its nested TeamData type, which together
 * describe a list of teams, each holding UserData members. LeaderId, Name, Model and Priv at tags
 * 1 to 4 are required, and Teams at tag 5 is a repeated sub-message. GTime, CanJoin, TeamNum,
 * MemNum and QrCode at tags 6 to 10 are optional and are dropped on write when they equal their
 * DefaultValue. Decoding builds a three-level tree: this object, its TeamData entries, and the
 * UserData entries in each team's Mems list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRoomTeamList")]
    public class RetRoomTeamList : global::ProtoBuf.IExtensible
    {
        public RetRoomTeamList() { }

        private ulong _LeaderId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong LeaderId
        {
            get { return _LeaderId; }
            set { _LeaderId = value; }
        }
        /// <summary>
        /// Name is required but uninitialized, so it stays null until set, while QrCode and
        /// TeamData.Name start as "" and are optional.
        /// </summary>
        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private uint _Model;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        private uint _Priv;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Priv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Priv
        {
            get { return _Priv; }
            set { _Priv = value; }
        }
        /// <summary>
        /// Teams is getter-only and created with the object, so callers fill it with Add. Each
        /// TeamData goes out as its own length-prefixed tag-5 entry in list order, an empty list
        /// writes nothing, and decoding appends to this list instead of replacing it.
        /// </summary>
        private readonly List<TeamData> _Teams = new List<TeamData>();
        [global::ProtoBuf.ProtoMember(5, Name = @"Teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamData> Teams
        {
            get { return _Teams; }
        }
  
        private uint _GTime;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"GTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint GTime
        {
            get { return _GTime; }
            set { _GTime = value; }
        }
        /// <summary>
        /// Only true is written, as bytes 0x38 0x01 for tag 7; false is the default and is left
        /// off.
        /// </summary>
        private bool _CanJoin = default(bool);
        [global::System.ComponentModel.DefaultValue(false)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"CanJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool CanJoin
        {
            get { return _CanJoin; }
            set { _CanJoin = value; }
        }
        private uint _TeamNum;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"TeamNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TeamNum
        {
            get { return _TeamNum; }
            set { _TeamNum = value; }
        }
        private uint _MemNum;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"MemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MemNum
        {
            get { return _MemNum; }
            set { _MemNum = value; }
        }
        /// <summary>
        /// QrCode is an optional string at tag 10 and is written only when non-empty.
        /// </summary>
        private string _QrCode = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"QrCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string QrCode
        {
            get { return _QrCode; }
            set { _QrCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// TeamData is nested, so outside code names it RetRoomTeamList.TeamData. Its required uint
        /// TId at tag 1 is always written, and its optional Name defaults to "" and is omitted when
        /// empty.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamData")]
        public class TeamData : global::ProtoBuf.IExtensible
        {
            private uint _TId;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint TId
            {
                get { return _TId; }
                set { _TId = value; }
            }
            private string _Name = "";
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            /// <summary>
            /// Each member is a full UserData sub-message under tag 3. As with Teams, the list is
            /// read-only, so a team with no members encodes only TId and, if non-empty, Name.
            /// </summary>
            private readonly List<UserData> _Mems = new List<UserData>();
            [global::ProtoBuf.ProtoMember(3, Name = @"Mems", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<UserData> Mems
            {
                get { return _Mems; }
            }

            /// <summary>
            /// TeamData keeps its own extension object, so unknown tags inside a team entry are
            /// held apart from those at the outer level.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}

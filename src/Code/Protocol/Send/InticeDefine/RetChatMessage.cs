/*
 * Declares protobuf-net message classes. Each one is a set of tagged properties over private
 * backing fields, with no logic beyond get and set. A ProtoBuf serializer reads the ProtoMember
 * tags to map each property to and from a wire field. Some classes nest others: RetChatSyn carries
 * lists of MsgChatTalk, MsgChatSynSet and UserDetail plus one MsgChatPersonalSet, and
 * RetChatRedSee carries a list of MsgRedDetail, so these travel as length-delimited sub-messages.
 * Every class implements IExtensible through a private extensionObject, which keeps fields whose
 * tags the class does not declare so they survive a decode and re-encode. Instances share no
 * state, and the only order needed is to set properties before serializing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    /// <summary>
    /// The contract Name is the message name protobuf-net gives this type in a schema. The wire
    /// carries only tags and values, so renaming the class or the Name leaves the encoded bytes
    /// unchanged, while changing any ProtoMember number does change them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetChatSyn")]
    public class RetChatSyn : IExtensible
    {

        /// <summary>
        /// This field is readonly and allocated up front, so the list is never null. Because the
        /// property has no setter, protobuf-net appends decoded items to this same instance, and
        /// merging into an object that already holds rooms adds to them instead of replacing them.
        /// </summary>
        private readonly List<ulong> _Rooms = new List<ulong>();

        /// <summary>
        /// Repeated field 1 is written unpacked because IsPacked is not set. Each id gets its own
        /// key byte 0x08 followed by a varint, and an empty list writes nothing. For example, ids 1
        /// and 300 encode as 08 01 08 AC 02.
        /// </summary>
        [ProtoMember(1, Name = @"Rooms", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> Rooms
        {
            get { return _Rooms; }
        }

        /// <summary>
        /// Appends on decode in the same way as _Rooms.
        /// </summary>
        private readonly List<MsgChatTalk> _Talks = new List<MsgChatTalk>();

        /// <summary>
        /// Each MsgChatTalk is written as its own length-delimited sub-message under key 0x12,
        /// which is field 2 shifted left three bits, OR wire type 2. List order is kept on the
        /// wire.
        /// </summary>
        [ProtoMember(2, Name = @"Talks", DataFormat = DataFormat.Default)]
        public List<MsgChatTalk> Talks
        {
            get { return _Talks; }
        }

        private readonly List<MsgChatSynSet> _Sets = new List<MsgChatSynSet>();

        /// <summary>
        /// Uses the same repeated sub-message layout as Talks, under key 0x1A for field 3.
        /// </summary>
        [ProtoMember(3, Name = @"Sets", DataFormat = DataFormat.Default)]
        public List<MsgChatSynSet> Sets
        {
            get { return _Sets; }
        }

        /// <summary>
        /// Unlike the list members, this backing field starts null.
        /// </summary>
        private MsgChatPersonalSet _PersonalSet;

        /// <summary>
        /// IsRequired makes protobuf-net write this field without the default-value skip that
        /// optional fields get.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"PersonalSet", DataFormat = DataFormat.Default)]
        public MsgChatPersonalSet PersonalSet
        {
            get { return _PersonalSet; }
            set { _PersonalSet = value; }
        }

        private uint _SendTime;

        /// <summary>
        /// This field is optional. A value of 0 equals the DefaultValue and is not written, and a
        /// message without field 5 leaves _SendTime at its zero initial value. So on the receiving
        /// side, 0 and "not sent" read back the same.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"SendTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint SendTime
        {
            get { return _SendTime; }
            set { _SendTime = value; }
        }

        private readonly List<UserDetail> _Detail = new List<UserDetail>();

        /// <summary>
        /// Repeated UserDetail sub-messages on field 6, laid out like Talks and Sets.
        /// </summary>
        [ProtoMember(6, Name = @"Detail", DataFormat = DataFormat.Default)]
        public List<UserDetail> Detail
        {
            get { return _Detail; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until protobuf-net
        /// meets such a field, or until a caller asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IExtensible reference. protobuf-net uses it to store unknown fields and write them back
        /// out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the Extensible helper can create the extension object
            // lazily and store it back here. With createIfMissing false, the call returns the
            // current value, which may still be null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Both fields are required plain varints, so even zero values are sent. A zero TypeId still
    /// appears on the wire as 10 00: key byte 0x10 for field 2, then the value 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqChatPower")]
    public class ReqChatPower : IExtensible
    {



        private ulong _ToUserId;

        /// <summary>
        /// ToUserId 300 encodes as 08 AC 02. The key byte is field 1 shifted left three bits with
        /// wire type 0. Then come the low seven bits of 300 (0x2C) with the continuation bit set,
        /// giving 0xAC, followed by the remaining bits as 0x02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ToUserId", DataFormat = DataFormat.TwosComplement)]
        public ulong ToUserId
        {
            get { return _ToUserId; }
            set { _ToUserId = value; }
        }

        private uint _TypeId;

        [ProtoMember(2, IsRequired = true, Name = @"TypeId", DataFormat = DataFormat.TwosComplement)]
        public uint TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RetChatPower")]
    public class RetChatPower : IExtensible
    {


        private bool _Succ;

        /// <summary>
        /// A bool encodes as varint 0 or 1. Because the field is required, false is still written
        /// as 08 00 rather than being left out.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Succ", DataFormat = DataFormat.Default)]
        public bool Succ
        {
            get { return _Succ; }
            set { _Succ = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"ReqChatRedSend")]
    public class ReqChatRedSend : IExtensible
    {



        /// <summary>
        /// Strings are written as a length prefix followed by their UTF-8 bytes. RoomId is a string
        /// here but a uint in RetIntoFRoom, so the two encode with different wire types and cannot
        /// be copied between messages without conversion.
        /// </summary>
        private string _RoomId;

        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        private uint _TypeId;

        [ProtoMember(2, IsRequired = true, Name = @"TypeId", DataFormat = DataFormat.TwosComplement)]
        public uint TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        private uint _Nums;

        /// <summary>
        /// Nums and Total are independent required varints, and this class enforces no relation
        /// between them.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Nums", DataFormat = DataFormat.TwosComplement)]
        public uint Nums
        {
            get { return _Nums; }
            set { _Nums = value; }
        }

        private uint _Total;

        [ProtoMember(4, IsRequired = true, Name = @"Total", DataFormat = DataFormat.TwosComplement)]
        public uint Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        private string _Text;

        [ProtoMember(5, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// This is the element type of RetChatRedSee.Receives. Every field is a required varint, so
    /// each entry is always encoded with all three keys 08, 10 and 18, even when the values are
    /// zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MsgRedDetail")]
    public class MsgRedDetail : IExtensible
    {


        private ulong _UserId;

        [ProtoMember(1, IsRequired = true, Name = @"UserId", DataFormat = DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private uint _Loves;

        [ProtoMember(2, IsRequired = true, Name = @"Loves", DataFormat = DataFormat.TwosComplement)]
        public uint Loves
        {
            get { return _Loves; }
            set { _Loves = value; }
        }
        private uint _Time;

        [ProtoMember(3, IsRequired = true, Name = @"Time", DataFormat = DataFormat.TwosComplement)]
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


    /// <summary>
    /// This layout is identical to ReqChatRedSee: a string on field 1 and a ulong on field 2. The
    /// bytes of one therefore decode cleanly as the other, and only the class the receiver picks
    /// tells them apart.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqChatRedReceive")]
    public class ReqChatRedReceive : IExtensible
    {

        private string _RoomId;

        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        private ulong _TalkId;

        [ProtoMember(2, IsRequired = true, Name = @"TalkId", DataFormat = DataFormat.TwosComplement)]
        public ulong TalkId
        {
            get { return _TalkId; }
            set { _TalkId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Shares its field layout with ReqChatRedReceive, as described there.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqChatRedSee")]
    public class ReqChatRedSee : IExtensible
    {



        private string _RoomId;

        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        private ulong _TalkId;

        [ProtoMember(2, IsRequired = true, Name = @"TalkId", DataFormat = DataFormat.TwosComplement)]
        public ulong TalkId
        {
            get { return _TalkId; }
            set { _TalkId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries the same RoomId and TalkId types as the request, but on fields 2 and 3, with Succ on
    /// field 1. Its layout therefore differs from ReqChatRedSee, and the two messages cannot be
    /// decoded as each other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetChatRedSee")]
    public class RetChatRedSee : IExtensible
    {
        private bool _Succ;

        [ProtoMember(1, IsRequired = true, Name = @"Succ", DataFormat = DataFormat.Default)]
        public bool Succ
        {
            get { return _Succ; }
            set { _Succ = value; }
        }

        private string _RoomId;

        [ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        private ulong _TalkId;

        [ProtoMember(3, IsRequired = true, Name = @"TalkId", DataFormat = DataFormat.TwosComplement)]
        public ulong TalkId
        {
            get { return _TalkId; }
            set { _TalkId = value; }
        }

        /// <summary>
        /// Readonly, so decoded MsgRedDetail entries are appended to this instance, as with the
        /// lists in RetChatSyn.
        /// </summary>
        private readonly List<MsgRedDetail> _Receives = new List<MsgRedDetail>();

        [ProtoMember(4, Name = @"Receives", DataFormat = DataFormat.Default)]
        public List<MsgRedDetail> Receives
        {
            get { return _Receives; }
        }

        private uint _EndTime;

        /// <summary>
        /// EndTime is required, so a zero value is still written, as 28 00.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"EndTime", DataFormat = DataFormat.TwosComplement)]
        public uint EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Fields are numbered 1 to 4 and 6 to 17, and tag 5 is not declared. A field 5 in incoming
    /// data therefore lands in extensionObject instead of a property, and it is written back out on
    /// re-serialization.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetLoginMsg")]
    public class RetLoginMsg : IExtensible
    {

        private string _Account;

        [ProtoMember(1, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        private ulong _Id;

        [ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private bool _IsNewbie;

        [ProtoMember(3, IsRequired = true, Name = @"IsNewbie", DataFormat = DataFormat.Default)]
        public bool IsNewbie
        {
            get { return _IsNewbie; }
            set { _IsNewbie = value; }
        }

        private string _Password;

        [ProtoMember(4, IsRequired = true, Name = @"Password", DataFormat = DataFormat.Default)]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private uint _Location;

        [ProtoMember(6, IsRequired = true, Name = @"Location", DataFormat = DataFormat.TwosComplement)]
        public uint Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        /// <summary>
        /// This is a long with TwosComplement, not ZigZag. Any negative value takes the full
        /// ten-byte varint after its key, so -1 costs eleven bytes in total. Zero equals the
        /// DefaultValue and is skipped.
        /// </summary>
        private long _TimeNow = default(long);

        [ProtoMember(7, IsRequired = false, Name = @"TimeNow", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long TimeNow
        {
            get { return _TimeNow; }
            set { _TimeNow = value; }
        }
        private uint _sex = default(uint);

        [ProtoMember(8, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private uint _age = default(uint);

        [ProtoMember(9, IsRequired = false, Name = @"age", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint age
        {
            get { return _age; }
            set { _age = value; }
        }
        /// <summary>
        /// The initializer "" matches DefaultValue(""). An empty string is not written, and a
        /// message without field 10 decodes to "" rather than null.
        /// </summary>
        private string _tel = "";

        [ProtoMember(10, IsRequired = false, Name = @"tel", DataFormat = DataFormat.Default), DefaultValue("")]
        public string tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        private uint _icon = default(uint);

        [ProtoMember(11, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _nick = "";

        [ProtoMember(12, IsRequired = false, Name = @"nick", DataFormat = DataFormat.Default), DefaultValue("")]
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }
        private uint _channl = default(uint);

        [ProtoMember(13, IsRequired = false, Name = @"channl", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint channl
        {
            get { return _channl; }
            set { _channl = value; }
        }
        private uint _isregist = default(uint);

        [ProtoMember(14, IsRequired = false, Name = @"isregist", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint isregist
        {
            get { return _isregist; }
            set { _isregist = value; }
        }
        private string _PassIcon = "";

        [ProtoMember(15, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default), DefaultValue("")]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        private uint _MaxLevel = default(uint);

        /// <summary>
        /// Tags from 16 upward need a two-byte key. MaxLevel's key is 16 shifted left three bits
        /// with wire type 0, which is 128 and encodes as 80 01.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = @"MaxLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint MaxLevel
        {
            get { return _MaxLevel; }
            set { _MaxLevel = value; }
        }

        private string _idcard = "";

        /// <summary>
        /// The key for idcard is 17 shifted left three bits OR wire type 2, which is 138 and
        /// encodes as 8A 01. It is then followed by the length prefix and UTF-8 bytes, unless the
        /// value is "" and the field is skipped.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"idcard", DataFormat = DataFormat.Default), DefaultValue("")]
        public string idcard
        {
            get { return _idcard; }
            set { _idcard = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Both strings are required and start null, so any value a decoded instance holds comes from
    /// the incoming bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetGateAddr")]
    public class RetGateAddr : IExtensible
    {


        private string _Address;

        [ProtoMember(1, IsRequired = true, Name = @"Address", DataFormat = DataFormat.Default)]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private string _Key;

        [ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RetErrorMsg")]
    public class RetErrorMsg : IExtensible
    {
        private uint _RetCode;

        /// <summary>
        /// RetCode is required, so even a zero code is sent. The two optional fields that follow
        /// are omitted when they are 0 or empty.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"RetCode", DataFormat = DataFormat.TwosComplement)]
        public uint RetCode
        {
            get { return _RetCode; }
            set { _RetCode = value; }
        }

        private ulong _Params;

        /// <summary>
        /// _Params has no initializer, but its implicit zero equals the DefaultValue. An absent
        /// field 2 and a zero value therefore read back the same.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"Params", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong Params
        {
            get { return _Params; }
            set { _Params = value; }
        }

        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""), so a decoded message without
        /// field 3 still yields a non-null string.
        /// </summary>
        private string _JsonParam = string.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"JsonParam", DataFormat = DataFormat.Default), DefaultValue("")]
        public string JsonParam
        {
            get { return _JsonParam; }
            set { _JsonParam = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Err is the only required field. Every optional field's initial value matches its
    /// DefaultValue, so a message carrying only Err decodes with empty Addr and Key and zero for
    /// every number.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetIntoFRoom")]
    public class RetIntoFRoom : IExtensible
    {



        private uint _Err;

        /// <summary>
        /// Because Err is required, a value of 0 is still written, as 08 00, so the field is
        /// present in every instance this class encodes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Err", DataFormat = DataFormat.TwosComplement)]
        public uint Err
        {
            get { return _Err; }
            set { _Err = value; }
        }
        private string _Addr = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"Addr", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Addr
        {
            get { return _Addr; }
            set { _Addr = value; }
        }

        private string _Key = string.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"Key", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private ulong _UId;

        [ProtoMember(4, IsRequired = false, Name = @"UId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong UId
        {
            get { return _UId; }
            set { _UId = value; }
        }

        private uint _Tips = default(uint);

        [ProtoMember(5, IsRequired = false, Name = @"Tips", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint Tips
        {
            get { return _Tips; }
            set { _Tips = value; }
        }

        private uint _RoomId = default(uint);

        /// <summary>
        /// RoomId is a uint varint here, unlike the string RoomId in the chat request messages.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"RoomId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        private uint _Priv = default(uint);

        [ProtoMember(7, IsRequired = false, Name = @"Priv", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint Priv
        {
            get { return _Priv; }
            set { _Priv = value; }
        }

        private uint _Model = default(uint);

        [ProtoMember(8, IsRequired = false, Name = @"Model", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        private uint _SceneId = default(uint);

        [ProtoMember(9, IsRequired = false, Name = @"SceneId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint SceneId
        {
            get { return _SceneId; }
            set { _SceneId = value; }
        }
        private uint _ticketnum = default(uint);

        /// <summary>
        /// As with the other optional numbers, a ticketnum of 0 is skipped on write, and a missing
        /// field 10 leaves it at 0.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"ticketnum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint ticketnum
        {
            get { return _ticketnum; }
            set { _ticketnum = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

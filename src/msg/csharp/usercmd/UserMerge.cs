/*
 * Protocol Buffers message contracts serialized with protobuf-net for chat room requests (Req
 * prefix) and replies (Ret prefix). Each property is bound to a wire tag by ProtoMember. The tag
 * number, not the declaration order, identifies a field, so tags must stay unique within a message
 * and keep their numbers once data is exchanged. Required fields are written even when they hold
 * their default value. Optional fields carry a DefaultValue, and protobuf-net skips writing them
 * when they equal it. Every class implements IExtensible and holds its own extension object for
 * fields the contract does not declare.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatCreate")]
  public partial class ReqChatCreate : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1, required, so 0 is still written; TwosComplement is a plain varint, so a negative
    /// value takes ten bytes on the wire.
    /// </summary>
    private int _Type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// Tag 2, required, and starts as null because it has no initializer, unlike the optional
    /// strings in RetChatCreate that start empty.
    /// </summary>
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    /// <summary>
    /// Tag 6 even though it is declared before tags 3 to 5. The list is readonly and created up
    /// front, so deserialization appends into it and callers add entries rather than assigning a
    /// new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ReqChatCreate.NickName> _NickNameList = new global::System.Collections.Generic.List<ReqChatCreate.NickName>();
    [global::ProtoBuf.ProtoMember(6, Name=@"NickNameList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ReqChatCreate.NickName> NickNameList
    {
      get { return _NickNameList; }
    }
  
    /// <summary>
    /// Tag 3, unsigned value encoded as a varint; being required, 0 is still sent.
    /// </summary>
    private uint _LastTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint LastTime
    {
      get { return _LastTime; }
      set { _LastTime = value; }
    }
    /// <summary>
    /// Tag 4, required string with no initializer, so it is null until assigned.
    /// </summary>
    private string _OnlyStr;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OnlyStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OnlyStr
    {
      get { return _OnlyStr; }
      set { _OnlyStr = value; }
    }
    /// <summary>
    /// Repeated ulong ids under tag 5, not marked packed, so each id is written as its own tagged
    /// varint.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _UserList = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(5, Name=@"UserList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> UserList
    {
      get { return _UserList; }
    }
    
    /// <summary>
    /// Holds fields read from input that this contract does not declare, so re-serializing keeps
    /// them; it is only created when GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NickName")]
      public partial class NickName : global::ProtoBuf.IExtensible
      {
        /// <summary>
        /// Entry type for NickNameList; Id at tag 1 is required.
        /// </summary>
        private ulong _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
          get { return _Id; }
          set { _Id = value; }
        }
        /// <summary>
        /// Optional with an initial value equal to its DefaultValue, so an empty name is not
        /// written, and an absent one reads back as an empty string rather than null.
        /// </summary>
        private string _Name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
          get { return _Name; }
          set { _Name = value; }
        }
        /// <summary>
        /// Each entry keeps its own extension store, separate from the enclosing message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
  
  }

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChatCreate")]
  public partial class RetChatCreate : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every scalar in this reply is optional with an initializer matching its DefaultValue, so
    /// fields the sender leaves out read back as empty strings or 0.
    /// </summary>
    private string _RoomId = "";

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string RoomId
    {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    /// <summary>
    /// Initializer and DefaultValue are both 0; the two must agree, or a value left untouched would
    /// be written on serialization instead of skipped.
    /// </summary>
    private int _Type = default(int);

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private string _Name = "";

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// Tag 4, unsigned varint; 0 equals the default and is therefore not written.
    /// </summary>
    private uint _EndTime = default(uint);

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint EndTime
    {
      get { return _EndTime; }
      set { _EndTime = value; }
    }
    private string _OnlyStr = "";

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"OnlyStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string OnlyStr
    {
      get { return _OnlyStr; }
      set { _OnlyStr = value; }
    }

    /// <summary>
    /// Tag 6, repeated nested UserDetail messages, each encoded as its own length-delimited
    /// submessage; the readonly list is filled in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetChatCreate.UserDetail> _UserList = new global::System.Collections.Generic.List<RetChatCreate.UserDetail>();
    [global::ProtoBuf.ProtoMember(6, Name = @"UserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RetChatCreate.UserDetail> UserList
    {
      get { return _UserList; }
    }
    /// <summary>
    /// Tag 7; an owner id of 0 equals the default and is omitted on write.
    /// </summary>
    private ulong _Owner = default(ulong);

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Owner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong Owner
    {
      get { return _Owner; }
      set { _Owner = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserDetail")]
      public partial class UserDetail : global::ProtoBuf.IExtensible
      {
        /// <summary>
        /// In UserDetail, tags 1, 2, 3 and 5 are required and are written even when 0 or empty;
        /// tags 4, 6, 7 and 8 are optional.
        /// </summary>
        private ulong _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
          get { return _Id; }
          set { _Id = value; }
        }
        /// <summary>
        /// No initializer, unlike PassIcon and NickName, so Account stays null until assigned.
        /// </summary>
        private string _Account;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
          get { return _Account; }
          set { _Account = value; }
        }
        private uint _Sex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
          get { return _Sex; }
          set { _Sex = value; }
        }
        /// <summary>
        /// Optional and initialised to "", matching its DefaultValue, so an empty pass icon is left
        /// off the wire.
        /// </summary>
        private string _PassIcon = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string PassIcon
        {
          get { return _PassIcon; }
          set { _PassIcon = value; }
        }
        /// <summary>
        /// Required tag 5 placed after optional tag 4; tag order and required-ness are independent.
        /// </summary>
        private uint _Icon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
          get { return _Icon; }
          set { _Icon = value; }
        }
        private string _NickName = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"NickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string NickName
        {
          get { return _NickName; }
          set { _NickName = value; }
        }
        /// <summary>
        /// No explicit initializer, but a uint starts at 0, which matches DefaultValue, so a zero
        /// level is skipped on write.
        /// </summary>
        private uint _VipLevel;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"VipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint VipLevel
        {
          get { return _VipLevel; }
          set { _VipLevel = value; }
        }
        /// <summary>
        /// Same rule as VipLevel: tag 8 is omitted while the value is 0.
        /// </summary>
        private uint _VipCard;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"VipCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint VipCard
        {
          get { return _VipCard; }
          set { _VipCard = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatChangeName")]
  public partial class ReqChatChangeName : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields are required strings; the room is addressed by a string id, as in the other room
    /// messages.
    /// </summary>
    private string _RoomId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId
    {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatReport")]
  public partial class ReqChatReport : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Four required fields at tags 1 to 4: a ulong id, the room id string, an int type and a
    /// string picture URL.
    /// </summary>
    private ulong _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private string _RoomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId
    {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private string _PicUrl;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"PicUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PicUrl
    {
      get { return _PicUrl; }
      set { _PicUrl = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChatReport")]
  public partial class RetChatReport : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A bool with DataFormat.Default is encoded as a varint 0 or 1; being required, false is still
    /// sent.
    /// </summary>
    private bool _Succ;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Succ", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool Succ
    {
      get { return _Succ; }
      set { _Succ = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatSet")]
  public partial class ReqChatSet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request layout: tag 1 user id, tag 2 room id, tag 3 int type, tag 4 bool flag, all required.
    /// </summary>
    private ulong _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private string _RoomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId
    {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private bool _IsOpen;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IsOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsOpen
    {
      get { return _IsOpen; }
      set { _IsOpen = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChatSet")]
  public partial class RetChatSet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reply carries only the Type and IsOpen pair, at tags 1 and 2 instead of the request's 3 and
    /// 4, since Id and RoomId are not returned.
    /// </summary>
    private int _Type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private bool _IsOpen;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsOpen
    {
      get { return _IsOpen; }
      set { _IsOpen = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatPersonalSet")]
  public partial class ReqChatPersonalSet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same tag layout as RetChatPersonalSet and RetChatSet; only the ProtoContract name sets the
    /// three messages apart.
    /// </summary>
    private int _Type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private bool _IsOpen;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsOpen
    {
      get { return _IsOpen; }
      set { _IsOpen = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChatPersonalSet")]
  public partial class RetChatPersonalSet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Echoes the request's Type and IsOpen at identical tags, both required.
    /// </summary>
    private int _Type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private bool _IsOpen;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsOpen
    {
      get { return _IsOpen; }
      set { _IsOpen = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatGetRoom")]
  public partial class ReqChatGetRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Single required string at tag 1; an empty room id is still written because required fields
    /// ignore defaults.
    /// </summary>
    private string _RoomId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId
    {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

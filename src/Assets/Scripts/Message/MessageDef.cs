/*
 * Holds protobuf message contracts in the usercmd namespace that the protobuf-net serializer turns
 * into bytes and back. Each class is a mutable data holder whose properties carry a ProtoMember
 * tag, a required flag and a wire encoding. No control passes between the types; they are joined
 * only by containment: MsgSceneUdpMove holds UdpBallMove entries, MsgEndRoom holds EndPlayer
 * entries, MessageNotifyRefreshTree nests TreeData and MessageLiveGameOver holds ItemInfo. Every
 * class keeps a private extension object, so fields read with tags it does not declare are stored
 * and can be written out again. Both peers must agree on the tag numbers and value types; property
 * names and declaration order do not reach the wire.
 */
namespace usercmd
{

  /// <summary>
  /// Message with seven required fields and three optional ones; the ProtoContract Name is the
  /// message name protobuf-net uses for the schema, kept separate from the C# class name.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MsgDeath")]
  public class MsgDeath : global::ProtoBuf.IExtensible
  {
    public MsgDeath() {}
    
    private uint _maxScore;
    /// <summary>
    /// With IsRequired set to true, protobuf-net writes the field even when it holds 0, so the
    /// payload always has tag 1. As a varint, 0 costs one byte after the tag and 300 costs two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"maxScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxScore
    {
      get { return _maxScore; }
      set { _maxScore = value; }
    }
    private uint _top;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"top", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint top
    {
      get { return _top; }
      set { _top = value; }
    }
    private uint _killNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killNum
    {
      get { return _killNum; }
      set { _killNum = value; }
    }
    private ulong _killId;
    /// <summary>
    /// This property takes tag 7 though it sits between tags 3 and 4 in source; protobuf-net
    /// matches fields by tag, so moving the property changes nothing, but changing the 7 breaks
    /// reading by the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"killId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong killId
    {
      get { return _killId; }
      set { _killId = value; }
    }
    private string _killName;
    /// <summary>
    /// A string field is length-prefixed UTF-8 on the wire, so its cost grows with the text; an
    /// empty name still takes a tag byte and a zero length byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"killName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string killName
    {
      get { return _killName; }
      set { _killName = value; }
    }
    private uint _liveTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"liveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint liveTime
    {
      get { return _liveTime; }
      set { _liveTime = value; }
    }
    private ulong _Id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private uint _animalid;
    /// <summary>
    /// With IsRequired false and a DefaultValue of 0, protobuf-net skips the field when it equals
    /// 0, and a reader that does not see the tag leaves the backing field at 0, so a sent 0 and an
    /// absent field look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"animalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint animalid
    {
      get { return _animalid; }
      set { _animalid = value; }
    }
    private uint _killanimalid;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"killanimalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint killanimalid
    {
      get { return _killanimalid; }
      set { _killanimalid = value; }
    }
    private uint _LifeNum;
    /// <summary>
    /// LifeNum uses the same omit-when-zero rule as the two optional fields above it; of the three,
    /// only a nonzero value costs bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"LifeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint LifeNum
    {
      get { return _LifeNum; }
      set { _LifeNum = value; }
    }
    /// <summary>
    /// Starts out null. protobuf-net fills it when a read finds tags this class does not declare,
    /// and writes that data out again on serialize, so those fields survive a read-then-write pass.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation, reachable only through the interface; with
    /// createIfMissing false it can return null when no unknown fields have been stored, and with
    /// true it creates the store in place through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One player's row in the MsgEndRoom result; the first five fields are required, and every field
  /// after tag 5 is optional and omitted when it equals its default.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"EndPlayer")]
  public class EndPlayer : global::ProtoBuf.IExtensible
  {
    public EndPlayer() {}
    
    private ulong _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private string _UName;
    /// <summary>
    /// UName and Name are separate required strings with tags 2 and 3; which one a caller fills
    /// matters, because the reader tells them apart only by tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"UName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string UName
    {
      get { return _UName; }
      set { _UName = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private ulong _Score;
    /// <summary>
    /// Score is a ulong while KillNum is a uint, so a receiver has to read Score into a 64-bit
    /// value to avoid cutting off values above 4294967295.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Score
    {
      get { return _Score; }
      set { _Score = value; }
    }
    private uint _KillNum;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint KillNum
    {
      get { return _KillNum; }
      set { _KillNum = value; }
    }
    private uint _Sex;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Sex
    {
      get { return _Sex; }
      set { _Sex = value; }
    }
    private uint _Icon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private uint _Location;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Location
    {
      get { return _Location; }
      set { _Location = value; }
    }
    private uint _Money;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Money
    {
      get { return _Money; }
      set { _Money = value; }
    }
    private uint _Rank;
    /// <summary>
    /// The tags jump from 9 to 11 here, so the numbers have to stay as written; packing them into
    /// one run would shift Rank and every field after it onto other tags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Rank
    {
      get { return _Rank; }
      set { _Rank = value; }
    }
    /// <summary>
    /// The field starts equal to its declared default, so a new instance omits PassIcon on write
    /// until it is set to some other string.
    /// </summary>
    private string _PassIcon = string.Empty;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PassIcon
    {
      get { return _PassIcon; }
      set { _PassIcon = value; }
    }
    private bool _IsMvp = default(bool);
    /// <summary>
    /// A bool is written as a one-byte varint; since the default is false, only true is put on the
    /// wire, and a reader that does not see tag 13 leaves IsMvp false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"IsMvp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsMvp
    {
      get { return _IsMvp; }
      set { _IsMvp = value; }
    }
    private bool _IsFollow = default(bool);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"IsFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsFollow
    {
      get { return _IsFollow; }
      set { _IsFollow = value; }
    }
    private int _AddMoney;
    /// <summary>
    /// AddMoney is a signed int sent as TwosComplement, a plain varint: 5 takes one byte, but -5 is
    /// sign-extended to 64 bits and takes ten bytes, because this format has no zigzag step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"AddMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AddMoney
    {
      get { return _AddMoney; }
      set { _AddMoney = value; }
    }
    private uint _AnimalId;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"AnimalId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint AnimalId
    {
      get { return _AnimalId; }
      set { _AnimalId = value; }
    }
    private uint _TeamScore;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"TeamScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint TeamScore
    {
      get { return _TeamScore; }
      set { _TeamScore = value; }
    }
    private uint _TeamName;
    /// <summary>
    /// TeamName is declared as a uint number, not a string, so the receiver gets a number here and
    /// any text for it has to be looked up on that side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"TeamName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint TeamName
    {
      get { return _TeamName; }
      set { _TeamName = value; }
    }
    private ulong _LeaderId = default(ulong);
    /// <summary>
    /// Defaults to 0 and is omitted on write when it is 0; MsgEndRoom declares its own LeaderId
    /// under tag 3, separate from this tag 19 on each player.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong LeaderId
    {
      get { return _LeaderId; }
      set { _LeaderId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one required 64-bit id; the single field is always written, so even an id of 0 costs a
  /// tag byte and a value byte.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MsgUdpLogin")]
  public class MsgUdpLogin : global::ProtoBuf.IExtensible
  {
    public MsgUdpLogin() {}
    
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both fields are required varints, so a payload always has tag 1 and tag 2; id is 64-bit and
  /// power is 32-bit, and the reader must keep those widths.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MsgUdpMove")]
  public class MsgUdpMove : global::ProtoBuf.IExtensible
  {
    public MsgUdpMove() {}
    
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _power;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint power
    {
      get { return _power; }
      set { _power = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Entry of the list in MsgSceneUdpMove; id here is a 32-bit uint, unlike the 64-bit ids in
  /// MsgUdpLogin and MsgUdpMove, so values from those cannot be placed here without a range check.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"UdpBallMove")]
  public class UdpBallMove : global::ProtoBuf.IExtensible
  {
    public UdpBallMove() {}
    
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private ulong _pos;
    /// <summary>
    /// FixedSize makes pos a fixed64 field: it always takes eight bytes after the tag, whatever its
    /// value, unlike the varint fields where small values are shorter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a list of UdpBallMove under tag 1; an empty list writes no bytes for the field, so an
  /// instance with no entries serializes to an empty payload.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MsgSceneUdpMove")]
  public class MsgSceneUdpMove : global::ProtoBuf.IExtensible
  {
    public MsgSceneUdpMove() {}
    
    /// <summary>
    /// The list is created with the object and the property has no setter, so it is never null;
    /// protobuf-net adds decoded entries to it, and reading into an instance that already has
    /// entries appends to them instead of replacing them.
    /// </summary>
    private readonly System.Collections.Generic.List<usercmd.UdpBallMove> _balls = new System.Collections.Generic.List<usercmd.UdpBallMove>();
    [global::ProtoBuf.ProtoMember(1, Name=@"balls", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<usercmd.UdpBallMove> balls
    {
      get { return _balls; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Anchor declares no fields, so with no extension data stored it serializes to zero bytes and
  /// any tags read into it go to the extension object.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Anchor")]
  public class Anchor : global::ProtoBuf.IExtensible
  {
    public Anchor() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a list of EndPlayer rows plus a separate UserSelf row and several optional numbers;
  /// every field after the list is omitted when it equals its default.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MsgEndRoom")]
  public class MsgEndRoom : global::ProtoBuf.IExtensible
  {
    public MsgEndRoom() {}
    
    /// <summary>
    /// Read-only and built with the object like the other lists here; each EndPlayer is written as
    /// its own length-prefixed entry under tag 1, in list order.
    /// </summary>
    private readonly System.Collections.Generic.List<usercmd.EndPlayer> _players = new System.Collections.Generic.List<usercmd.EndPlayer>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<usercmd.EndPlayer> players
    {
      get { return _players; }
    }
  
    /// <summary>
    /// A nested message that stays null unless set; null is not written, and a reader that does not
    /// see tag 2 leaves it null, so code reading UserSelf has to check for null first.
    /// </summary>
    private usercmd.EndPlayer _UserSelf = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"UserSelf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public usercmd.EndPlayer UserSelf
    {
      get { return _UserSelf; }
      set { _UserSelf = value; }
    }
    private ulong _LeaderId = default(ulong);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong LeaderId
    {
      get { return _LeaderId; }
      set { _LeaderId = value; }
    }
    private uint _OldLevel;
    /// <summary>
    /// OldLevel, OldScores, Level and Scores are four separate uint fields on tags 4 to 7; a value
    /// of 0 in any of them is not sent and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"OldLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint OldLevel
    {
      get { return _OldLevel; }
      set { _OldLevel = value; }
    }
    private uint _OldScores;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"OldScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint OldScores
    {
      get { return _OldScores; }
      set { _OldScores = value; }
    }
    private uint _Level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private uint _Scores;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Scores
    {
      get { return _Scores; }
      set { _Scores = value; }
    }
    private bool _IsValid = default(bool);
    /// <summary>
    /// IsValid takes tag 14 although the fields before it end at 7; the gap must stay, and the bool
    /// is sent only when true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"IsValid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsValid
    {
      get { return _IsValid; }
      set { _IsValid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Its one field is optional with default 0, so an instance with animalid 0 serializes to an
  /// empty payload, the same bytes as a new instance.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MsgSelectAnimal")]
  public class MsgSelectAnimal : global::ProtoBuf.IExtensible
  {
    public MsgSelectAnimal() {}
    
    private uint _animalid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"animalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint animalid
    {
      get { return _animalid; }
      set { _animalid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MessageNotifyExpUpSelectAnimal")]
  public class MessageNotifyExpUpSelectAnimal : global::ProtoBuf.IExtensible
  {
    public MessageNotifyExpUpSelectAnimal() {}
    
    private uint _starttime;
    /// <summary>
    /// starttime and endtime are optional uints on tags 1 and 2, and each is skipped on write when
    /// it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint starttime
    {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private uint _endtime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    private readonly System.Collections.Generic.List<uint> _animalids = new System.Collections.Generic.List<uint>();
    /// <summary>
    /// No IsPacked is set, so protobuf-net writes each element with its own tag: the list {3, 7,
    /// 200} becomes three tag-value pairs of one, one and two value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"animalids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> animalids
    {
      get { return _animalids; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a list of the nested TreeData type under tag 1; the container has no other
  /// fields, so an empty list gives an empty payload.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MessageNotifyRefreshTree")]
  public class MessageNotifyRefreshTree : global::ProtoBuf.IExtensible
  {
    public MessageNotifyRefreshTree() {}
    
    /// <summary>
    /// Nested contract reached as usercmd.MessageNotifyRefreshTree.TreeData in C#; every field in
    /// it is optional and omitted when it equals its default.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"TreeData")]
    public class TreeData : global::ProtoBuf.IExtensible
    {
      public TreeData() {}
      
      private uint _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      private uint _num;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint num
      {
        get { return _num; }
        set { _num = value; }
      }
      private double _x;
      /// <summary>
      /// x and y are doubles whose default is 0.0, so a position of exactly 0.0 on either axis is
      /// not sent and reads back as 0.0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(double))]
      public double x
      {
        get { return _x; }
        set { _x = value; }
      }
      private double _y;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(double))]
      public double y
      {
        get { return _y; }
        set { _y = value; }
      }
      private int _left;
      /// <summary>
      /// left is a signed int like AddMoney in EndPlayer; a negative value is sign-extended and
      /// costs ten varint bytes, while small positive values cost one.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int left
      {
        get { return _left; }
        set { _left = value; }
      }
      private bool _status = default(bool);
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool status
      {
        get { return _status; }
        set { _status = value; }
      }
      private uint _feedid;
      /// <summary>
      /// feedid is a plain uint on tag 7 and follows the same omit-when-zero rule as id and num.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"feedid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint feedid
      {
        get { return _feedid; }
        set { _feedid = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
      
    /// <summary>
    /// Read-only list of TreeData, never null; protobuf-net writes each entry as a length-prefixed
    /// sub-message and appends entries to this list on read.
    /// </summary>
    private readonly System.Collections.Generic.List<usercmd.MessageNotifyRefreshTree.TreeData> _datas = new System.Collections.Generic.List<usercmd.MessageNotifyRefreshTree.TreeData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<usercmd.MessageNotifyRefreshTree.TreeData> datas
    {
      get { return _datas; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a uint list under tag 1, written unpacked like animalids in
  /// MessageNotifyExpUpSelectAnimal, with one tag per element.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MessageNotifyExpUpSkillAnimal")]
  public class MessageNotifyExpUpSkillAnimal : global::ProtoBuf.IExtensible
  {
    public MessageNotifyExpUpSkillAnimal() {}
    
    private readonly System.Collections.Generic.List<uint> _animalids = new System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"animalids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> animalids
    {
      get { return _animalids; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape as MsgSelectAnimal and MessageRetSkillSelectAnimal: one optional uint on tag 1; the
  /// classes differ only in contract name, so which one is sent has to be decided outside the
  /// bytes.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MessageSelectSkillAnimal")]
  public class MessageSelectSkillAnimal : global::ProtoBuf.IExtensible
  {
    public MessageSelectSkillAnimal() {}
    
    private uint _animalid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"animalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint animalid
    {
      get { return _animalid; }
      set { _animalid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint on tag 1 that is omitted when it is 0; the bytes match those of
  /// MessageSelectSkillAnimal for the same value.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MessageRetSkillSelectAnimal")]
  public class MessageRetSkillSelectAnimal : global::ProtoBuf.IExtensible
  {
    public MessageRetSkillSelectAnimal() {}
    
    private uint _animalid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"animalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint animalid
    {
      get { return _animalid; }
      set { _animalid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An id and count pair, both optional; an entry with both values at 0 writes as an empty
  /// sub-message that still takes a tag byte and a zero length byte inside the list.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
  public class ItemInfo : global::ProtoBuf.IExtensible
  {
    public ItemInfo() {}
    
    private uint _itemid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private uint _itemnum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemnum
    {
      get { return _itemnum; }
      set { _itemnum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two optional uint counters and a read-only list of ItemInfo under tag 3; an instance with zero
  /// counters and an empty list serializes to nothing.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MessageLiveGameOver")]
  public class MessageLiveGameOver : global::ProtoBuf.IExtensible
  {
    public MessageLiveGameOver() {}
    
    private uint _liveTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"liveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint liveTime
    {
      get { return _liveTime; }
      set { _liveTime = value; }
    }
    private uint _leftNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint leftNum
    {
      get { return _leftNum; }
      set { _leftNum = value; }
    }
    private readonly System.Collections.Generic.List<usercmd.ItemInfo> _datas = new System.Collections.Generic.List<usercmd.ItemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<usercmd.ItemInfo> datas
    {
      get { return _datas; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, like Anchor, so it serializes to zero bytes unless extension data is
  /// stored in it.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ClientHeartBeat")]
  public class ClientHeartBeat : global::ProtoBuf.IExtensible
  {
    public ClientHeartBeat() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional uint on tag 1; a skillid of 0 is not written, so 0 cannot be told apart from a
  /// missing value on the receiving side.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MsgCastSkill")]
  public class MsgCastSkill : global::ProtoBuf.IExtensible
  {
    public MsgCastSkill() {}
    
    private uint _skillid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All three fields are required and always written, including zeros, so every payload carries
  /// tags 1, 2 and 3; Uid is 64-bit while Ret and SkillID are 32-bit.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"RetMsgCastSkill")]
  public class RetMsgCastSkill : global::ProtoBuf.IExtensible
  {
    public RetMsgCastSkill() {}
    
    private uint _Ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Ret
    {
      get { return _Ret; }
      set { _Ret = value; }
    }
    private uint _SkillID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint SkillID
    {
      get { return _SkillID; }
      set { _SkillID = value; }
    }
    private ulong _Uid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

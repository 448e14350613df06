/*
 * Defines the message contracts that protobuf-net reads and writes in the usercmd namespace.
 * ProtoMember tag numbers, not property names or declaration order, fix each field's place on the
 * wire, so they must match whatever encodes or decodes these messages on the other side. Required
 * numeric fields are written even when zero, while optional fields with a DefaultValue are skipped
 * when they equal it, so absent and default read back the same. Repeated fields are get-only lists
 * filled in place, and every class implements IExtensible so fields with undeclared tags are kept
 * on a read and written again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace usercmd
{
    /// <summary>
    /// Has a required itemid and two optional counters; ret and num are left out of the encoding
    /// when zero, so a reader cannot tell an explicit 0 from a field that was never sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetBuySkin")]
  public class RetBuySkin : IExtensible
  {
    private uint _itemid;
    /// <summary>
    /// Tag 1 is a varint through TwosComplement and, being required, is emitted even for itemid 0;
    /// renumbering it breaks decoding against any peer that still uses tag 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// The initializer and the DefaultValue attribute must agree: protobuf-net skips writing a
    /// value equal to DefaultValue, and a reader that sees no tag 2 keeps whatever the new instance
    /// started with.
    /// </summary>
    private uint _ret = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public uint ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private uint _num = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    public uint num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Stores data for tags this class does not declare; Extensible.GetExtensionObject creates the
    /// holder only when createIfMissing is true and otherwise hands back the current field, which
    /// may still be null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    /// <summary>
    /// Element type of RetSkinShopList.skins; tag 1 is a required itemid and tag 2 an optional bool
    /// that is written only when true.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BuyedSkin")]
  public class BuyedSkin : IExtensible
  {
    private uint _itemid;
    [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private bool _state = default(bool);
    [DefaultValue(default(bool))]
    [ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = DataFormat.Default)]
    public bool state
    {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    [Serializable, ProtoContract(Name=@"RetSkinShopList")]
  public class RetSkinShopList : IExtensible
  {
    /// <summary>
    /// The list is created once and has no setter, so decoding adds each BuyedSkin to this same
    /// instance; merging into an object that already holds entries appends to them instead of
    /// replacing them.
    /// </summary>
    private readonly List<usercmd.BuyedSkin> _skins = new List<usercmd.BuyedSkin>();
    [ProtoMember(1, Name=@"skins", DataFormat = DataFormat.Default)]
    public List<usercmd.BuyedSkin> skins
    {
      get { return _skins; }
    }
  
    private uint _Mushroom;
    /// <summary>
    /// Mushroom and SFruit are both required, so a zero value still costs a tag and a one-byte
    /// varint on the wire.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Mushroom", DataFormat = DataFormat.TwosComplement)]
    public uint Mushroom
    {
      get { return _Mushroom; }
      set { _Mushroom = value; }
    }
    private uint _SFruit;
    [ProtoMember(3, IsRequired = true, Name=@"SFruit", DataFormat = DataFormat.TwosComplement)]
    public uint SFruit
    {
      get { return _SFruit; }
      set { _SFruit = value; }
    }
    private uint _Ticket = default(uint);
    /// <summary>
    /// Unlike the two counters above, Ticket is optional and disappears from the encoding when it
    /// is 0.
    /// </summary>
    [DefaultValue(default(uint))]
    [ProtoMember(4, IsRequired = false, Name=@"Ticket", DataFormat = DataFormat.TwosComplement)]
    public uint Ticket
    {
      get { return _Ticket; }
      set { _Ticket = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }  
    /// <summary>
    /// Same tags and types as BuyedSkin, so the bytes of one decode as the other, but the two are
    /// kept as separate contracts.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetSkinState")]
  public class RetSkinState : IExtensible
  {
    private uint _itemid;
    [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private bool _state = default(bool);
    [DefaultValue(default(bool))]
    [ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = DataFormat.Default)]
    public bool state
    {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    /// <summary>
    /// Its one required field is written even when sex is 0, so the encoded message is never empty.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetSetSex")]
  public class RetSetSex : IExtensible
  {
    private uint _sex;
    [ProtoMember(1, IsRequired = true, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
    public uint sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
    /// <summary>
    /// Carries a single required string.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetResetPassword")]
  public class RetResetPassword : IExtensible
  {
    /// <summary>
    /// No initializer, so Account is null on a new instance, unlike the optional strings further
    /// down that start as an empty string; code reading it before a value is set must allow for
    /// null.
    /// </summary>
    private string _Account;
    [ProtoMember(1, IsRequired = true, Name=@"Account", DataFormat = DataFormat.Default)]
    public string Account
    {
      get { return _Account; }
      set { _Account = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
	/// <summary>
	/// Both fields are optional, so an instance with both counters at zero and no extension data
	/// encodes to an empty message.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RetShareObject")]
	public class RetShareObject : IExtensible
	{
		private uint _daynum = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(1, IsRequired = false, Name=@"daynum", DataFormat = DataFormat.TwosComplement)]
		public uint daynum
		{
			get { return _daynum; }
			set { _daynum = value; }
		}
		private uint _totalnum = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name=@"totalnum", DataFormat = DataFormat.TwosComplement)]
		public uint totalnum
		{
			get { return _totalnum; }
			set { _totalnum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	/// <summary>
	/// Pair type used as the element of RetAddSignin.Objs and RetRecvSReward.Objs; both fields are
	/// required, so an entry with Num 0 is still sent in full.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ObjNode")]
	public class ObjNode : IExtensible
	{
		private uint _Id;
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public uint Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private uint _Num;
		[ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = DataFormat.TwosComplement)]
		public uint Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Mixes signed and unsigned fields and a repeated list; only SigninNum and LeakNum are
	/// required.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SigninInfo")]
	public class SigninInfo : IExtensible
	{
		private int _SigninNum;
		/// <summary>
		/// SigninNum is a signed int encoded with TwosComplement, so a negative value is
		/// sign-extended to a ten-byte varint while small positive values take one or two bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"SigninNum", DataFormat = DataFormat.TwosComplement)]
		public int SigninNum
		{
			get { return _SigninNum; }
			set { _SigninNum = value; }
		}
		private int _LeakNum;
		[ProtoMember(2, IsRequired = true, Name=@"LeakNum", DataFormat = DataFormat.TwosComplement)]
		public int LeakNum
		{
			get { return _LeakNum; }
			set { _LeakNum = value; }
		}
		/// <summary>
		/// Repeated int under tag 3, not marked packed, so each element is written as its own tag
		/// and varint; like the other lists it is get-only and appended to when decoding.
		/// </summary>
		private readonly List<int> _CurDays = new List<int>();
		[ProtoMember(3, Name=@"CurDays", DataFormat = DataFormat.TwosComplement)]
		public List<int> CurDays
		{
			get { return _CurDays; }
		}
		
		private bool _Day7Award = default(bool);
		/// <summary>
		/// Day7Award, Day14Award and Day28Award are optional bools, each written only when true;
		/// false and absent read back the same.
		/// </summary>
		[DefaultValue(default(bool))]
		[ProtoMember(4, IsRequired = false, Name=@"Day7Award", DataFormat = DataFormat.Default)]
		public bool Day7Award
		{
			get { return _Day7Award; }
			set { _Day7Award = value; }
		}
		private bool _Day14Award = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(5, IsRequired = false, Name=@"Day14Award", DataFormat = DataFormat.Default)]
		public bool Day14Award
		{
			get { return _Day14Award; }
			set { _Day14Award = value; }
		}
		private bool _Day28Award = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(6, IsRequired = false, Name=@"Day28Award", DataFormat = DataFormat.Default)]
		public bool Day28Award
		{
			get { return _Day28Award; }
			set { _Day28Award = value; }
		}
		private long _FirstTime = default(long);
		/// <summary>
		/// A 64-bit signed value under tag 7; zero is omitted, and a negative value takes ten bytes
		/// as a varint.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(7, IsRequired = false, Name=@"FirstTime", DataFormat = DataFormat.TwosComplement)]
		public long FirstTime
		{
			get { return _FirstTime; }
			set { _FirstTime = value; }
		}
		private uint _SCoupon = default(uint);
		/// <summary>
		/// Optional like the flags above it, so an SCoupon of 0 is not sent.
		/// </summary>
		[DefaultValue(default(uint))]
		[ProtoMember(8, IsRequired = false, Name=@"SCoupon", DataFormat = DataFormat.TwosComplement)]
		public uint SCoupon
		{
			get { return _SCoupon; }
			set { _SCoupon = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}	
	
	/// <summary>
	/// Holds only a repeated ObjNode list; with no entries the message has no fields at all.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RetAddSignin")]
	public class RetAddSignin : IExtensible
	{
		/// <summary>
		/// Each ObjNode is written as a separate length-delimited tag-1 field, and decoding appends
		/// to this fixed list instance.
		/// </summary>
		private readonly List<ObjNode> _Objs = new List<ObjNode>();
		[ProtoMember(1, Name=@"Objs", DataFormat = DataFormat.Default)]
		public List<ObjNode> Objs
		{
			get { return _Objs; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Same single repeated ObjNode field under tag 1 as RetAddSignin, so the encoded bytes of one
	/// decode as the other.
	/// </summary>
	[Serializable, ProtoContract(Name = @"RetRecvSReward")]
	public class RetRecvSReward : IExtensible
	{
		private readonly List<ObjNode> _Objs = new List<ObjNode>();

		[ProtoMember(1, Name = @"Objs", DataFormat = DataFormat.Default)]
		public List<ObjNode> Objs
		{
			get { return _Objs; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Wraps a repeated list of the nested ScoreUser type under tag 1; the nested class numbers its
	/// own tags from 1 independently of the outer class.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RetScoreNumRankGift")]
	public class RetScoreNumRankGift : IExtensible
	{
		private readonly List<usercmd.RetScoreNumRankGift.ScoreUser> _players = new List<usercmd.RetScoreNumRankGift.ScoreUser>();
		[ProtoMember(1, Name=@"players", DataFormat = DataFormat.Default)]
		public List<usercmd.RetScoreNumRankGift.ScoreUser> players
		{
			get { return _players; }
		}
	
  		/// <summary>
  		/// All ten fields are optional, including Id, so a record whose values all equal their
  		/// defaults encodes as an empty embedded message yet still counts as one list element.
  		/// </summary>
  		[Serializable, ProtoContract(Name=@"ScoreUser")]
		public class ScoreUser : IExtensible
		{
			private ulong _Id = default(ulong);
			[DefaultValue(default(ulong))]
			[ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
			public ulong Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			/// <summary>
			/// Starts as an empty string to match DefaultValue(""), so an empty Account is not
			/// written and a reader that sees no tag 2 keeps "".
			/// </summary>
			private string _Account = "";
			[DefaultValue("")]
			[ProtoMember(2, IsRequired = false, Name=@"Account", DataFormat = DataFormat.Default)]
			public string Account
			{
				get { return _Account; }
				set { _Account = value; }
			}
			private uint _Icon = default(uint);
			[DefaultValue(default(uint))]
			[ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = DataFormat.TwosComplement)]
			public uint Icon
			{
				get { return _Icon; }
				set { _Icon = value; }
			}
			/// <summary>
			/// Same rule as Account: an empty PassIcon is skipped on write and stays "" when absent
			/// on read.
			/// </summary>
			private string _PassIcon = "";
			[DefaultValue("")]
			[ProtoMember(4, IsRequired = false, Name=@"PassIcon", DataFormat = DataFormat.Default)]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			private uint _Rank = default(uint);
			[DefaultValue(default(uint))]
			[ProtoMember(5, IsRequired = false, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
			public uint Rank
			{
				get { return _Rank; }
				set { _Rank = value; }
			}
			private uint _Score = default(uint);
			[DefaultValue(default(uint))]
			[ProtoMember(6, IsRequired = false, Name=@"Score", DataFormat = DataFormat.TwosComplement)]
			public uint Score
			{
				get { return _Score; }
				set { _Score = value; }
			}
			private bool _IsFollow = default(bool);
			/// <summary>
			/// Optional bool, written only when true.
			/// </summary>
			[DefaultValue(default(bool))]
			[ProtoMember(7, IsRequired = false, Name=@"IsFollow", DataFormat = DataFormat.Default)]
			public bool IsFollow
			{
				get { return _IsFollow; }
				set { _IsFollow = value; }
			}
			private uint _Kind = default(uint);
			[DefaultValue(default(uint))]
			[ProtoMember(8, IsRequired = false, Name=@"Kind", DataFormat = DataFormat.TwosComplement)]
			public uint Kind
			{
				get { return _Kind; }
				set { _Kind = value; }
			}
			private uint _itemid = default(uint);
			[DefaultValue(default(uint))]
			[ProtoMember(9, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
			public uint itemid
			{
				get { return _itemid; }
				set { _itemid = value; }
			}
			private uint _itemnum = default(uint);
			/// <summary>
			/// With itemid, the last two optional varints of the record; both are omitted when
			/// zero.
			/// </summary>
			[DefaultValue(default(uint))]
			[ProtoMember(10, IsRequired = false, Name=@"itemnum", DataFormat = DataFormat.TwosComplement)]
			public uint itemnum
			{
				get { return _itemnum; }
				set { _itemnum = value; }
			}
			private IExtension extensionObject;
			/// <summary>
			/// The nested class keeps its own extension holder, so unknown fields are preserved per
			/// ScoreUser entry, apart from those kept on the outer message.
			/// </summary>
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		private IExtension extensionObject;
		/// <summary>
		/// Extension holder for the outer message, distinct from the one on each ScoreUser.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
		
		
		
	
	/// <summary>
	/// Three optional uints; any of them left at 0 is not sent, so an all-zero instance encodes to
	/// nothing.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RetNotifyMoneyMessage")]
	public class RetNotifyMoneyMessage : IExtensible
	{
		private uint _itemid = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private uint _itemnum = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name=@"itemnum", DataFormat = DataFormat.TwosComplement)]
		public uint itemnum
		{
			get { return _itemnum; }
			set { _itemnum = value; }
		}
		private uint _leftnum = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name=@"leftnum", DataFormat = DataFormat.TwosComplement)]
		public uint leftnum
		{
			get { return _leftnum; }
			set { _leftnum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

		
	
	/// <summary>
	/// Holds a single repeated uint field and has the same layout as RetGetIcons.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RetAddIcon")]
	public class RetAddIcon : IExtensible
	{
		/// <summary>
		/// Not marked packed, so each icon value is written as its own tag-1 varint; the get-only
		/// list is appended to when decoding.
		/// </summary>
		private readonly List<uint> _icons = new List<uint>();
		[ProtoMember(1, Name=@"icons", DataFormat = DataFormat.TwosComplement)]
		public List<uint> icons
		{
			get { return _icons; }
		}
		
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}	
		
	/// <summary>
	/// Same tag and element type as RetAddIcon, so the two encode identically for the same list
	/// contents.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RetGetIcons")]
	public class RetGetIcons : IExtensible
	{
		/// <summary>
		/// Filled in place by the deserializer; an empty list produces no tag-1 fields.
		/// </summary>
		private readonly List<uint> _icons = new List<uint>();
		[ProtoMember(1, Name=@"icons", DataFormat = DataFormat.TwosComplement)]
		public List<uint> icons
		{
			get { return _icons; }
		}
		
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}		
	
	
	

					
    /// <summary>
    /// Two optional uints and an optional bool; complete is written only when true and reads back
    /// false when absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetQuestionnaire")]
  public class RetQuestionnaire : IExtensible
  {
    private uint _itemid = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private uint _itemnum = default(uint);
    /// <summary>
    /// Omitted when zero, like itemid above it.
    /// </summary>
    [DefaultValue(default(uint))]
    [ProtoMember(2, IsRequired = false, Name=@"itemnum", DataFormat = DataFormat.TwosComplement)]
    public uint itemnum
    {
      get { return _itemnum; }
      set { _itemnum = value; }
    }
    private bool _complete = default(bool);
    [DefaultValue(default(bool))]
    [ProtoMember(3, IsRequired = false, Name=@"complete", DataFormat = DataFormat.Default)]
    public bool complete
    {
      get { return _complete; }
      set { _complete = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  
  
  
  
  
  
   
    
    /// <summary>
    /// Wraps a repeated list of the nested TeamMem type under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetPreTeamMemList")]
  public class RetPreTeamMemList : IExtensible
  {
    /// <summary>
    /// Get-only list; each TeamMem is written as its own length-delimited field, and decoding
    /// appends to this instance.
    /// </summary>
    private readonly List<TeamMem> _TeamMems = new List<TeamMem>();
    [ProtoMember(1, Name=@"TeamMems", DataFormat = DataFormat.Default)]
    public List<TeamMem> TeamMems
    {
      get { return _TeamMems; }
    }
  
    /// <summary>
    /// The first five fields, Id through State, are required and always written; the last three are
    /// optional and skipped when they equal their defaults.
    /// </summary>
    [Serializable, ProtoContract(Name=@"TeamMem")]
    public class TeamMem : IExtensible
    {
      /// <summary>
      /// Unsigned 64-bit varint; being required, it is written even when Id is 0.
      /// </summary>
      private ulong _Id;
      [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
      public ulong Id
      {
        get { return _Id; }
        set { _Id = value; }
      }
      /// <summary>
      /// No initializer, so Account is null until assigned or decoded, unlike PassIcon, which
      /// starts as "".
      /// </summary>
      private string _Account;
      [ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = DataFormat.Default)]
      public string Account
      {
        get { return _Account; }
        set { _Account = value; }
      }
      private uint _Icon;
      [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.TwosComplement)]
      public uint Icon
      {
        get { return _Icon; }
        set { _Icon = value; }
      }
      private uint _Sex;
      [ProtoMember(4, IsRequired = true, Name=@"Sex", DataFormat = DataFormat.TwosComplement)]
      public uint Sex
      {
        get { return _Sex; }
        set { _Sex = value; }
      }
      private uint _State;
      [ProtoMember(5, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
      public uint State
      {
        get { return _State; }
        set { _State = value; }
      }
      /// <summary>
      /// Optional string that defaults to "", so an empty value is not sent.
      /// </summary>
      private string _PassIcon = "";
      [DefaultValue("")]
      [ProtoMember(6, IsRequired = false, Name=@"PassIcon", DataFormat = DataFormat.Default)]
      public string PassIcon
      {
        get { return _PassIcon; }
        set { _PassIcon = value; }
      }
      private uint _Level = default(uint);
      [DefaultValue(default(uint))]
      [ProtoMember(7, IsRequired = false, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
      public uint Level
      {
        get { return _Level; }
        set { _Level = value; }
      }
      private uint _Scores = default(uint);
      /// <summary>
      /// Scores uses the same optional uint rule as Level: 0 is not written.
      /// </summary>
      [DefaultValue(default(uint))]
      [ProtoMember(8, IsRequired = false, Name=@"Scores", DataFormat = DataFormat.TwosComplement)]
      public uint Scores
      {
        get { return _Scores; }
        set { _Scores = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      /// <summary>
      /// Extension holder for the outer list message, separate from the one inside each TeamMem.
      /// </summary>
      private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Wraps a repeated list of the nested InviteMem type under tag 1, in the same shape as
    /// RetPreTeamMemList.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetUsersInviteNearby")]
  public class RetUsersInviteNearby : IExtensible
  {
    /// <summary>
    /// Get-only list appended to by the deserializer; an empty list adds no bytes.
    /// </summary>
    private readonly List<InviteMem> _InvMems = new List<InviteMem>();
    [ProtoMember(1, Name=@"InvMems", DataFormat = DataFormat.Default)]
    public List<InviteMem> InvMems
    {
      get { return _InvMems; }
    }
  
    /// <summary>
    /// Same eight tags, types and required flags as TeamMem, so an encoded TeamMem decodes as an
    /// InviteMem and the other way round.
    /// </summary>
    [Serializable, ProtoContract(Name=@"InviteMem")]
    public class InviteMem : IExtensible
    {
      private ulong _Id;
      [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
      public ulong Id
      {
        get { return _Id; }
        set { _Id = value; }
      }
      /// <summary>
      /// Required but without an initializer, so Account is null on a new instance until it is set.
      /// </summary>
      private string _Account;
      [ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = DataFormat.Default)]
      public string Account
      {
        get { return _Account; }
        set { _Account = value; }
      }
      private uint _Icon;
      [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.TwosComplement)]
      public uint Icon
      {
        get { return _Icon; }
        set { _Icon = value; }
      }
      private uint _Sex;
      [ProtoMember(4, IsRequired = true, Name=@"Sex", DataFormat = DataFormat.TwosComplement)]
      public uint Sex
      {
        get { return _Sex; }
        set { _Sex = value; }
      }
      private uint _State;
      [ProtoMember(5, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
      public uint State
      {
        get { return _State; }
        set { _State = value; }
      }
      /// <summary>
      /// Starts as "" to match its DefaultValue, so an empty PassIcon is left out of the encoding.
      /// </summary>
      private string _PassIcon = "";
      [DefaultValue("")]
      [ProtoMember(6, IsRequired = false, Name=@"PassIcon", DataFormat = DataFormat.Default)]
      public string PassIcon
      {
        get { return _PassIcon; }
        set { _PassIcon = value; }
      }
      private uint _Level = default(uint);
      [DefaultValue(default(uint))]
      [ProtoMember(7, IsRequired = false, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
      public uint Level
      {
        get { return _Level; }
        set { _Level = value; }
      }
      private uint _Scores = default(uint);
      [DefaultValue(default(uint))]
      [ProtoMember(8, IsRequired = false, Name=@"Scores", DataFormat = DataFormat.TwosComplement)]
      public uint Scores
      {
        get { return _Scores; }
        set { _Scores = value; }
      }
      private IExtension extensionObject;
      /// <summary>
      /// Keeps unknown fields for each InviteMem entry on its own.
      /// </summary>
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      /// <summary>
      /// Outer extension holder, kept apart from those on the nested InviteMem entries.
      /// </summary>
      private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

/*
 * Defines the reply that lists users near the requester. UsersNearby holds the requester's own
 * coordinates under tags 1 and 2, which are always written, and a repeated list of RetUser records
 * under tag 3. Each RetUser has four required fields and sixteen optional ones. The [DefaultValue]
 * on the optional fields lets protobuf-net skip any that equal their default, so a sparse record
 * stays small on the wire. Both classes keep undeclared tags in a lazily created extension object,
 * so those fields survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd {
    /// <summary>
    /// Worked encoding: with Id = 7, Account = "a", Icon = 0, Sex = 0 and every optional field at
    /// its default, the record serializes to 08 07 12 01 61 18 00 20 00. That is nine bytes:
    /// required tags are written even at zero, and defaulted optional tags are skipped.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RetUser")]
    public class RetUser : IExtensible
    {
        private ulong _Id;
        /// <summary>
        /// Has no initializer, so Account stays null on a fresh instance until it is set or read;
        /// Name and PassIcon start as empty strings to match their [DefaultValue("")].
        /// </summary>
        private string _Account;
        private string _Name = "";
        private uint _Icon;
        private uint _Sex;
        private uint _State = default(uint);
        private bool _IsLeader = default(bool);
        private string _PassIcon = "";
        private bool _IsNewbie = default(bool);
        private double _Longitude = default(double);
        private double _Latitude = default(double);
        private uint _Level = default(uint);
        private uint _Scores = default(uint);
        private uint _RelType = default(uint);
        private uint _YaoPlay = default(uint);
        private uint _VipLevel = default(uint);
        private uint _VipCard = default(uint);
        private uint _Distance = default(uint);
        private uint _Age = default(uint);
        private bool _IsFriend = default(bool);
        private IExtension extensionObject;

        public RetUser() {}


        /// <summary>
        /// Encoded as a ulong varint: small ids take one byte, while values at or above 2^63 need
        /// the full ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        /// <summary>
        /// Declared between tags 2 and 3 but numbered 5; protobuf-net orders fields by tag, so Name
        /// is written after Sex, and it is left out entirely while it equals the empty string.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(7, IsRequired = false, Name = @"IsLeader", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool IsLeader
        {
            get { return _IsLeader; }
            set { _IsLeader = value; }
        }

        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name = @"PassIcon", DataFormat = ProtoBuf.DataFormat.Default)]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(9, IsRequired = false, Name = @"IsNewbie", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool IsNewbie
        {
            get { return _IsNewbie; }
            set { _IsNewbie = value; }
        }

        /// <summary>
        /// Optional doubles default to 0, so a user at exactly longitude 0 is not written and reads
        /// back as 0; a reader cannot tell that apart from a value that was never sent.
        /// </summary>
        [DefaultValue(0D)]
        [ProtoMember(10, IsRequired = false, Name = @"Longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double Longitude
        {
            get { return _Longitude; }
            set { _Longitude = value; }
        }

        [DefaultValue(0D)]
        [ProtoMember(11, IsRequired = false, Name = @"Latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double Latitude
        {
            get { return _Latitude; }
            set { _Latitude = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = @"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(14, IsRequired = false, Name = @"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RelType
        {
            get { return _RelType; }
            set { _RelType = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(15, IsRequired = false, Name = @"YaoPlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint YaoPlay
        {
            get { return _YaoPlay; }
            set { _YaoPlay = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(16, IsRequired = false, Name = @"VipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint VipLevel
        {
            get { return _VipLevel; }
            set { _VipLevel = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(17, IsRequired = false, Name = @"VipCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint VipCard
        {
            get { return _VipCard; }
            set { _VipCard = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = @"Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Distance
        {
            get { return _Distance; }
            set { _Distance = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(19, IsRequired = false, Name = @"Age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Age
        {
            get { return _Age; }
            set { _Age = value; }
        }

        /// <summary>
        /// The last optional field; false is omitted, so only true costs bytes: A0 01 01 for tag
        /// 20.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(20, IsRequired = false, Name = @"IsFriend", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool IsFriend
        {
            get { return _IsFriend; }
            set { _IsFriend = value; }
        }


        /// <summary>
        /// Explicit IExtensible member used by protobuf-net. With createIfMissing false it returns
        /// the stored extension or null; with true it creates one on first use and stores it in
        /// extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// MyLongi and MyLati are required, so both are written even at 0; on read, the user list is
    /// appended to rather than replaced.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UsersNearby")]
    public class UsersNearby : IExtensible
    {
        private double _MyLongi;
        private double _MyLati;
        private readonly List<RetUser> _Users = new List<RetUser>();
        private IExtension extensionObject;

        public UsersNearby() {}


        [ProtoMember(1, IsRequired = true, Name = @"MyLongi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double MyLongi
        {
            get { return _MyLongi; }
            set { _MyLongi = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"MyLati", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double MyLati
        {
            get { return _MyLati; }
            set { _MyLati = value; }
        }

        /// <summary>
        /// Each RetUser is written as its own length-prefixed tag 3 entry, in list order. An empty
        /// list writes no bytes, so an empty list and an absent field look the same to a reader.
        /// </summary>
        [ProtoMember(3, Name=@"Users", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<RetUser> Users { get { return _Users; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

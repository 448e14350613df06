/*
 * Defines the protobuf-net message RetTeamRankList with EndTime, killNum and a repeated list of
 * the nested TeamRank message, each holding Tname, Num and a double Score. The Teams list is
 * created once and exposed without a setter, so decoded TeamRank entries are appended into it in
 * wire order. TeamRank keeps its own extension store, separate from the outer message's.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamRankList")]
	public class RetTeamRankList : global::ProtoBuf.IExtensible
	{
		public RetTeamRankList() {}

		private uint _EndTime = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint EndTime
		{
			get { return _EndTime; }
			set { _EndTime = value; }
		}
		private uint _killNum = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint killNum
		{
			get { return _killNum; }
			set { _killNum = value; }
		}
		/// <summary>
		/// Never null. Decoding a second time into the same instance appends to the entries already
		/// there unless the list is cleared first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetTeamRankList.TeamRank> _Teams = new global::System.Collections.Generic.List<usercmd.RetTeamRankList.TeamRank>();
		[global::ProtoBuf.ProtoMember(3, Name=@"Teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetTeamRankList.TeamRank> Teams
		{
			get { return _Teams; }
		}

		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamRank")]
		public class TeamRank : global::ProtoBuf.IExtensible
		{
			public TeamRank() {}

			/// <summary>
			/// Tag numbers inside TeamRank are scoped to TeamRank, so its tags 1 to 3 do not clash
			/// with the outer message's tags 1 to 3.
			/// </summary>
			private uint _Tname = default(uint);
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Tname", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Tname
			{
				get { return _Tname; }
				set { _Tname = value; }
			}
			private uint _Num = default(uint);
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Num
			{
				get { return _Num; }
				set { _Num = value; }
			}
			/// <summary>
			/// Score is a double, the only double among these messages, so it keeps more precision
			/// than the float fields elsewhere.
			/// </summary>
			private double _Score = default(double);
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(double))]
			public double Score
			{
				get { return _Score; }
				set { _Score = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net message with two repeated lists of TeamInfoMsg entries: members under field 1 and
 * topPlayers under field 2. Each entry is written as a nested message.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateTeamInfoMsg")]
	public class UpdateTeamInfoMsg : global::ProtoBuf.IExtensible
	{
		public UpdateTeamInfoMsg() {}

		/// <summary>
		/// Read-only with no setter. Protobuf-net adds decoded entries to this existing list, and
		/// callers fill it with Add instead of replacing it. An empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.TeamInfoMsg> _members = new global::System.Collections.Generic.List<usercmd.TeamInfoMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.TeamInfoMsg> members
		{
			get { return _members; }
		}

		private readonly global::System.Collections.Generic.List<usercmd.TeamInfoMsg> _topPlayers = new global::System.Collections.Generic.List<usercmd.TeamInfoMsg>();
		[global::ProtoBuf.ProtoMember(2, Name=@"topPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.TeamInfoMsg> topPlayers
		{
			get { return _topPlayers; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

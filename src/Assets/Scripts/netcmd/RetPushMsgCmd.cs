/*
 * Protobuf-net reply wrapping a repeated list of RedPointData entries under field 1, each written
 * as a nested message.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetPushMsgCmd")]
	public class RetPushMsgCmd : global::ProtoBuf.IExtensible
	{
		public RetPushMsgCmd() {}

		/// <summary>
		/// Read-only list that decoding appends to. An empty list writes nothing, so a message with
		/// no entries decodes to an empty list, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RedPointData> _Infos = new global::System.Collections.Generic.List<usercmd.RedPointData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RedPointData> Infos
		{
			get { return _Infos; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net request with one optional bool, ChooseType, under field 1. False is the default and
 * is not written, so an empty message reads back as false.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChooseSyncTeam")]
	public class ReqChooseSyncTeam : global::ProtoBuf.IExtensible
	{
		public ReqChooseSyncTeam() {}

		private bool _ChooseType = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChooseType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool ChooseType
		{
			get { return _ChooseType; }
			set { _ChooseType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Protobuf-net request carrying one Name string under field 1. An empty string matches the default
 * and is not written.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChangeName")]
	public class ReqChangeName : global::ProtoBuf.IExtensible
	{
		public ReqChangeName() {}

		/// <summary>
		/// Starts as an empty string rather than null, so a fresh or empty message gives an empty
		/// Name.
		/// </summary>
		private string _Name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

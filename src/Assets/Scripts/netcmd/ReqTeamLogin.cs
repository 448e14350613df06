/*
 * Protobuf-net request with three strings, ClientVer, Name and Key, under fields 1 to 3. Each
 * starts empty and is not written while it still equals that default, so a reader fills missing
 * ones with empty strings rather than null.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTeamLogin")]
	public class ReqTeamLogin : global::ProtoBuf.IExtensible
	{
		public ReqTeamLogin() {}

		private string _ClientVer = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ClientVer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ClientVer
		{
			get { return _ClientVer; }
			set { _ClientVer = value; }
		}
		private string _Name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// Written as length-prefixed text like the other strings; the message applies no encoding
		/// of its own.
		/// </summary>
		private string _Key = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

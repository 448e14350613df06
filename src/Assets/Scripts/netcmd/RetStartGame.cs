/*
 * Protobuf-net reply carrying two strings, Address and Key, under fields 1 and 2. Both start empty
 * and are not written while empty.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStartGame")]
	public class RetStartGame : global::ProtoBuf.IExtensible
	{
		public RetStartGame() {}

		private string _Address = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}
		/// <summary>
		/// An empty Key cannot be told apart on the wire from one never set, because both are
		/// omitted.
		/// </summary>
		private string _Key = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

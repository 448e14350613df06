/*
 * protobuf-net message BallScore with no fields; it carries only extension data.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BallScore")]
	public class BallScore : global::ProtoBuf.IExtensible
	{
		public BallScore() {}

		/// <summary>
		/// Any fields received are kept here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Defines a protobuf-net message that carries a repeated list of nested ActiviInfo entries, each
 * holding an Id, a Progress count and a Reward flag. Deserializing reads each repeated element of
 * tag 1 into a new ActiviInfo and adds it to the outer infos list. Unknown fields at either level
 * are kept in that level's own extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetActivityInfos")]
	public class RetActivityInfos : IExtensible
	{
		private IExtension extensionObject;
		
		    /// <summary>
		    /// The list is readonly and exposed only through a getter, so protobuf-net adds decoded
		    /// items to this existing list instead of replacing it. Merging into an instance that
		    /// already holds entries appends to them.
		    /// </summary>
		    private readonly List<ActiviInfo> _infos = new List<ActiviInfo>();
		    [global::ProtoBuf.ProtoMember(1, Name="infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		    public List<ActiviInfo> infos
		    {
		    	get { return this._infos;}
		    }
		    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ActiviInfo")]
		    public class ActiviInfo : IExtensible
		    {
		        private uint _Id;
		        private uint _Progress;
		        /// <summary>
		        /// Id and Progress fall back to the field default of 0. All three members carry a
		        /// DefaultValue, so a value equal to it is left out on write and reads back as that
		        /// default when absent.
		        /// </summary>
		        private bool _Reward = default(bool);
		        private IExtension extensionObject;
		        [global::System.ComponentModel.DefaultValue(default(uint))]
		        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		        public uint Id
		        {
		            get { return _Id;}
		            set { _Id = value;}
		        }
		        [global::System.ComponentModel.DefaultValue(default(uint))]
		        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="Progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		        public uint Progress
		        {
		            get { return _Progress;}
		            set { _Progress = value;}
		        }
		        [global::System.ComponentModel.DefaultValue(default(bool))]
		        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		        public bool Reward
		        {
		            get { return _Reward;}
		            set { _Reward = value;}
		        }
		        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		        {
		            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		        }
		    }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

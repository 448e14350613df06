/*
 * Defines a protobuf-net message with one bool field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace usercmd
{
    [Serializable, ProtoContract(Name = @"RetMessageAddFollow")]
    public class RetMessageAddFollow : IExtensible
    {

        /// <summary>
        /// False equals DefaultValue and is not written, so a false value and a missing field
        /// decode the same way.
        /// </summary>
        private bool _type = default(bool);

        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

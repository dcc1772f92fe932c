/*
 * Data contract whose only serialized member is a nullable PIN length.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class PidDescriptor
    {
        [DataMember]
        public int? PinLength { get; set; }
    }
}

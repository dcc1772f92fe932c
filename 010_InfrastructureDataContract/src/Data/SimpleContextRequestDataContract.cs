/*
 * Pairs a serializable user context with a request payload of type T for one call.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Data
{
    [DataContract]
    public class SimpleContextRequestDataContract<T>
    {
        [DataMember]
        public SerializableSimpleUserContext UserContext { get; set; }

        [DataMember]
        public T Request { get; set; }
    }
}

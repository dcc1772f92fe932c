/*
 * Carries a closing flag and an external-system value that describe the context of a user
 * disconnection.
 */
using Infrastructure.DataContract.ExternalSystem.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Security
{
    [DataContract]
    public class UserDisconnectContextDataContract
    {
        [DataMember]
        public bool IsClosing { get; set; }

        [DataMember]
        public ExternalSystems ExternalSystem { get; set; }
    }
}

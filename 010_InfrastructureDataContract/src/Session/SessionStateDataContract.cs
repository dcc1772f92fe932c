/*
 * Reports a session state for one endpoint and context; unlike SessionDataContract, the user id is
 * required here while the logout delay may be null.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class SessionStateDataContract
    {
        [DataMember]
        public string EndpointId { get; set; }
        [DataMember]
        public string ContextId { get; set; }
        [DataMember]
        public Guid UserUid { get; set; }
        [DataMember]
        public SessionState State { get; set; }
        [DataMember]
        public TimeSpan? LogoutDelay { get; set; }
    }
}

/*
 * Identifies a session by endpoint and context strings, with an optional tenant id.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class SessionParamDataContract
    {
        [DataMember]
        public string EndpointId { get; set; }
        [DataMember]
        public string ContextId { get; set; }
        [DataMember]
        public int? TenantId { get; set; }
    }
}

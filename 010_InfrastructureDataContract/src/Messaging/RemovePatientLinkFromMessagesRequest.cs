/*
 * Request listing the message ids whose patient link is to be removed; no patient id is sent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class RemovePatientLinkFromMessagesRequest
    {
        [DataMember]
        public List<long> MessageIds { get; set; }
    }
}

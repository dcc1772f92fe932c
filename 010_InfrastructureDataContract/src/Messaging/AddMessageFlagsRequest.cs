/*
 * Request to apply one MessageFlags value to every message whose uid is listed in the named
 * folder; AddMessageFlagsResponse is the reply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.SecureMail;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class AddMessageFlagsRequest
    {
        [DataMember]
        public string Folder { get; set; }

        [DataMember]
        public List<long> MessageUids { get; set; }

        [DataMember]
        public MessageFlags Flags { get; set; }
    }
}

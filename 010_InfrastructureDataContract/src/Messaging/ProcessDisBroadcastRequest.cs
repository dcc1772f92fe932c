/*
 * Request carrying UserDisContext as a string-to-string dictionary; its keys and values are
 * free-form strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class ProcessDisBroadcastRequest
    {
        [DataMember]
        public Dictionary<string, string> UserDisContext { get; set; }
    }
}

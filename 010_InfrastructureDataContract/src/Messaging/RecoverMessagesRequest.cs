/*
 * Request listing, as an array, the ids of the messages to recover.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class RecoverMessagesRequest
    {
        [DataMember]
        public long[] MessageIds { get; set; }
    }
}

/*
 * Request listing the message ids to delete as an array; no folder name is sent.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class DeleteMessageRequest
    {
        [DataMember]
        public long[] MessageIds { get; set; }
    }
}

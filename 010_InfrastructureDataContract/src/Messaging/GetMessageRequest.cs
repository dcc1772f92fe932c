/*
 * Request for one full message, found by its folder name and its uid in that folder.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class GetMessageRequest
    {
        [DataMember]
        public string Folder { get; set; }

        [DataMember]
        public long MessageUid { get; set; }
    }
}

/*
 * Request that finds one attachment by three keys: the folder, the message uid inside it, and the
 * attachment id.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class GetAttachmentRequest
    {
        [DataMember]
        public string FolderName { get; set; }

        [DataMember]
        public long MessageUid { get; set; }

        [DataMember]
        public long AttachmentId { get; set; }
    }
}

/*
 * Reply carrying the requested attachment as an AttachmentDataContract, next to the Exception
 * field inherited from MessagingResponseBase.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.MailDataContract;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class GetAttachmentResponse : MessagingResponseBase
    {
        [DataMember]
        public AttachmentDataContract Attachment { get; set; }
    }
}

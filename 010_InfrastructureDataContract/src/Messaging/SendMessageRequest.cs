/*
 * Request to send a message. ReplyOriginalMessageUid and ReplyOriginalMailbox name the message
 * being answered, and Exception travels here as a plain string.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.MailDataContract;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class SendMessageRequest
    {
        [DataMember]
        public MailMessageDataContract Message { get; set; }

        [DataMember]
        public long ReplyOriginalMessageUid { get; set; }

        [DataMember]
        public string ReplyOriginalMailbox { get; set; }

        [DataMember]
        public string Exception { get; set; }
    }
}

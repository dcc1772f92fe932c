/*
 * Reply carrying one whole message as MailMessageDataContract, the type FaxMessage also derives
 * from, plus the inherited Exception.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.MailDataContract;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]    
    public class GetMessageResponse : MessagingResponseBase
    {
        [DataMember]
        public MailMessageDataContract Message { get; set; }
    }
}

/*
 * Reply listing a folder's message headers; the list holds MailHeaderDataContract, so derived
 * headers such as SecureMailHeader or FaxHeader also fit in it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.MailDataContract;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class GetFolderMessagesResponse : MessagingResponseBase
    {
        [DataMember]
        public List<MailHeaderDataContract> MailHeaders { get; set; }
    }
}

/*
 * Request to store a whole message into a named folder with a given MessageFlags value, unlike
 * SendMessageRequest, which carries no folder.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using System;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class StoreMessageRequest
    {
        [DataMember]
        public string Folder { get; set; }

        [DataMember]
        public MailMessageDataContract Message { get; set; }

        [DataMember]
        public MessageFlags Flags { get; set; }
    }
}

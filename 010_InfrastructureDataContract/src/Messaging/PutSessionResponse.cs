/*
 * Reply giving a Logged flag and the mailbox username, next to the inherited Exception field.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class PutSessionResponse : MessagingResponseBase
    {
        [DataMember]
        public bool Logged { get; set; }

        [DataMember]
        public string MailBoxUsername { get; set; }
    }
}

/*
 * Notification that a message's flags changed, giving its folder, its uid and the new
 * MessageFlags; the uid here is a uint, while the requests use long.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.SecureMail;

namespace Infrastructure.DataContract.Messaging.NotificationDataContract
{
    [DataContract]
    public class FlagsChangedDataContract
    {
        [DataMember]
        public string Folder { get; set; }

        [DataMember]    
        public uint Uid { get; set; }

        [DataMember]   
        public MessageFlags Flags { get; set; }
    }
}

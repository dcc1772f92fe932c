/*
 * Notification of new mail in a folder, giving the folder name and a message count as an int.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.NotificationDataContract
{
    [DataContract]
    public class NewMessageDataContract
    {
        [DataMember]
        public string Folder { get; set; }

        [DataMember]
        public int NumberOfMessages { get; set; }
    }
}

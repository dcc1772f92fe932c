/*
 * Notification carrying only the name of the folder to update.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.NotificationDataContract
{
    [DataContract]
    public class UpdateFolderDataContract
    {
        [DataMember]
        public string Folder { get; set; }
    }
}

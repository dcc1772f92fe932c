/*
 * A batch of notifications as an array, with a total record count that may be null.
 */
#region Using Directives

using System.Runtime.Serialization;

#endregion

namespace Infrastructure.DataContract.Patient
{
    [DataContract]
    public class CommunicationNotificationsDataContract
    {
        [DataMember]
        public CommunicationNotificationDataContract[] CommunicationNotifications { get; set; }

        [DataMember]
        public int? TotalNumberOfRecords { get; set; }
    }
}

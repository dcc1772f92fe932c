/*
 * Notification carrying a single bool, Connected, for the idle connection state.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.NotificationDataContract
{
    [DataContract]
    public class IdleConnectedChangedDataContract
    {
        [DataMember]
        public bool Connected { get; set; }
    }
}

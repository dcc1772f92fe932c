/*
 * Serializable message carrying only the client Guid to unregister.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class NotificationServiceUnregisterDataContract
    {
        [DataMember]
        public Guid ClientUniqueId { get; set; }
    }
}

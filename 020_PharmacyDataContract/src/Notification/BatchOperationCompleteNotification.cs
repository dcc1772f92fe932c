/*
 * Notification contract that extends PharmacyNotificationDataContract with the unique id of a
 * batch operation.
 */
namespace Pharmacy.DataContract.Notification
{
    using Pharmacy.DataContract.Common;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class BatchOperationCompleteNotification : PharmacyNotificationDataContract
    {
        [DataMember]
        public Guid BatchOperationId { get; set; }
    }
}

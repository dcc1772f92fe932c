/*
 * Notification that reports the outcome of a refund session. Its type is fixed to RefundSession by
 * an expression-bodied override, and the new work order number is optional.
 */
namespace Pharmacy.DataContract.AR
{
    using System;
    using System.Runtime.Serialization;

    using Infrastructure.DataContract.Enum;

    using Pharmacy.DataContract.Common;

    [DataContract]
    public class RefundSessionNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType => PharmacyNotificationType.RefundSession;

        [DataMember]
        public Guid RefundSessionId { get; set; }

        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public long? NewWorkOrderNum { get; set; }
    }
}

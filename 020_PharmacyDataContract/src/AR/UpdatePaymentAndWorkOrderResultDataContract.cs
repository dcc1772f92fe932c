/*
 * Result of updating a payment and its work order, wrapping a refund session notification.
 */
namespace Pharmacy.DataContract.AR
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UpdatePaymentAndWorkOrderResultDataContract
    {
        [DataMember]
        public RefundSessionNotificationDataContract RefundSessionNotification { get; set; }
    }
}

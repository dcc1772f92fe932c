/*
 * Carries the result of sending a work order out for shipping: the delivery order number and ship
 * date, plus the bulletin raised for it and when, if ever, it was dismissed.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class OutForShippingWorkOrderResultDataContract 
    {
        [DataMember]
        public string DeliveryOrderNumber { get; set; }

        [DataMember]
        public DateTime DeliveryShippedDate { get; set; }

        [DataMember]
        public Guid OutForShippingBulletinGuid { get; set; }

        [DataMember]
        public DateTime? OutForShippingBulletinDismissedDate { get; set; }
    }
}

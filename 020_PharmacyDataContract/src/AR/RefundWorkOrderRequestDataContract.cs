/*
 * Request to refund a work order within a refund session, with a reason text and a flag to skip
 * the void step.
 */
namespace Pharmacy.DataContract.AR
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class RefundWorkOrderRequestDataContract
    {
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public Guid RefundSessionId { get; set; }

        [DataMember]
        public bool SkipVoid { get; set; }

        [DataMember]
        public string Reason { get; set; }
    }
}

/*
 * Request contract that wraps the single work order to create; the work order is its only
 * serialized member.
 */
namespace Pharmacy.DataContract.AR
{
    using System.Runtime.Serialization;

    using Prescription;
    using Transaction;

    [DataContract]
    public class CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract
    {
        [DataMember]
        public WorkOrderDataContract WorkOrder { get; set; }
    }
}

/*
 * Request to update a work order's details, carrying the work order and two flags for the
 * receiving side to read.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class UpdateWorkOrderDetailsRequestDataContract
    {
        /// <summary>
        /// The only constructor, so callers must pass all three values; DataContractSerializer does
        /// not run constructors, so received instances are filled from the serialized members.
        /// </summary>
        public UpdateWorkOrderDetailsRequestDataContract(WorkOrderDataContract workOrder, bool areCollectionsLoaded, bool avoidUpdateTaskItemStash)
        {
            WorkOrder = workOrder;
            AreCollectionsLoaded = areCollectionsLoaded;
            AvoidUpdateTaskItemStash = avoidUpdateTaskItemStash;
        }

        [DataMember]
        public WorkOrderDataContract WorkOrder { get; set; }

        [DataMember]
        public bool AreCollectionsLoaded { get; set; }

        [DataMember]
        public bool AvoidUpdateTaskItemStash { get; set; }
    }
}

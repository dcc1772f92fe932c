/*
 * Pairs a collection of task items with a list of prescription service Rx summary work order
 * statuses, both serialized as data members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class MasterWorkflowPatientTaskItemsRxSummaryOrdersChangesDataContract 
    {
        [DataMember]
        public TaskItemCollectionDataContract TaskItems { get; set; }

        [DataMember]
        public List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract> PrescriptionServiceRxSummaryWorkOrderStatuses { get; set; }
    }
}

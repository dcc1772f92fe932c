/*
 * Workflow request that names a patient summary and lists the dispenses and prescriptions to work
 * on, each as its own context contract.
 */
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Workflow
{
    [System.Runtime.Serialization.DataContract]
    public class WorkflowPrescriptionListContextDataContract : BaseRequest
    {
        [System.Runtime.Serialization.DataMember]
        public PatientSummaryDataContract Patient { get; set; }

        [System.Runtime.Serialization.DataMember]
        public List<WorkflowDispenseContextDataContract> Dispenses { get; set; }

        [System.Runtime.Serialization.DataMember]
        public List<WorkflowPrescriptionContextDataContract> Prescriptions { get; set; }
    }
}

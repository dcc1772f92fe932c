/*
 * Request carrying the context for a workflow start: a patient summary, a dispense context, and a
 * flag recording that the patient was not found on the DIS.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowStartContextDataContract : BaseRequest
    {
        [DataMember]
        public PatientSummaryDataContract Patient { get; set; }

        [DataMember]
        public WorkflowDispenseContextDataContract Dispense { get; set; }

        [DataMember]
        public bool IsPatientNotFoundOnDis { get; set; }

    }
}

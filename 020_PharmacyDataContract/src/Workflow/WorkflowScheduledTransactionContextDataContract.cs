using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The container workflow scheduled transaction context
    /// </summary>
    [DataContract]
    public class WorkflowScheduledTransactionContextDataContract
    {
        /// <summary>
        /// The workflow prescription context
        /// </summary>
        [DataMember]
        public WorkflowPrescriptionContextDataContract WorkflowPrescriptionContext { get; set; }

        /// <summary>
        /// The patient context
        /// </summary>
        [DataMember]
        public PatientDataContract DisPatient { get; set; }
    }
}

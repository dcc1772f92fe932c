using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Pairs the starting context with the work the workflow produced, so the caller can match
    /// results to requests.
    /// </summary>
    [DataContract]
    public class WorkflowPrescriptionContextResult
    {
        /// <summary>
        ///  Context used to initiate the Workflow
        /// </summary>
        [DataMember]
        public WorkflowPrescriptionContextDataContract Context { get; set; }
        /// <summary>
        ///  Final result or work created during the workflow
        /// </summary>
        [DataMember]
        public WorkingWorkflowDataContract<PrescriptionServiceDataContract> Result { get; set; }

        /// <summary>
        /// Tells the caller whether the prescription should be copied.
        /// </summary>
        [DataMember]
        public bool CopyRx { get; set; }
    }
}

using System;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// Result handed to the caller once a patient master workflow is created.
    /// </summary>
    public class CreateMasterWorkflowCallbackResult
    {
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// True when the master is a patient workflow with no patient update still open.
        /// </summary>
        public bool Success { get; set; }

        public Guid MasterWorkflowInstanceId { get; set; }
    }
}

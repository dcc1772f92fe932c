using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Modify Rx workflow event
    /// </summary>
    public class ModifyRxWorkflowEvent
    {
        /// <summary>
        /// Batch Management status
        /// </summary>
        public BatchManagementStatus BatchManagementStatus { get; set; }
    }
}

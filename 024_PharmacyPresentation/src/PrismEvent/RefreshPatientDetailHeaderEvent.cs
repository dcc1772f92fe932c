/*
 * Prism event that is its own payload, carrying a patient contract, a loaded flag, a workflow type
 * and a merge/unmerge flag.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class RefreshPatientDetailHeaderEvent : CompositePresentationEvent<RefreshPatientDetailHeaderEvent>
    {
        public PatientDataContract PatientDataContract { get; set; }
        public bool IsLoaded { get; set; }
        /// <summary>
        /// WorkflowType names the workflow the refresh comes from; IsFromMergeUnmergeWorkflow marks
        /// that case apart.
        /// </summary>
        public WorkflowType WorkflowType { get; set; }
        public bool IsFromMergeUnmergeWorkflow { get; set; }
    }
}

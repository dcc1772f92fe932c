/*
 * Self-typed Prism event carrying a search string, four context flags and the current workflow
 * context, plus three callbacks the handler can invoke. One callback takes a single search result,
 * one takes a bool on cancel, and one takes no argument and cancels the patient workflow.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;
using System;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
    public class PatientDisSearchRefreshEvent : CompositePresentationEvent<PatientDisSearchRefreshEvent>
    {
        public Action<PatientDisSearchResultDataContract> SuccessCallback { get; set; }
        public Action<bool> CancelCallback { get; set; }
        public Action CancelPatientWorkflowCallback { get; set; }
        public string SearchString { get; set; }
        public bool IsPatientLinkConfirmationMode { get; set; }
        public bool PatientCreationContext { get; set; }
        public bool PatientDisAddContext { get; set; }
        public bool PatientDisSearchContext { get; set; }
        public IWorkflowDataContext CurrentWorkflow { get; set; }
    }
}

/*
 * Self-typed Prism event carrying a patient DIS data model together with the workflow context
 * stored as the calling one.
 */
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
    public class PatientFoundOnDisEvent : CompositePresentationEvent<PatientFoundOnDisEvent>
    {
        public PatientDisDataModel PatientDisDataModel { get; set; }
        public IWorkflowDataContext CallingWorkflowContext { get; set; }
    }
}

using Pharmacy.Presentation.ViewModel;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Workflow.ViewModels
{
    /// <summary>
    /// Event to handle if a certain subworkflow manager is selected
    /// </summary>
    /// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{Pharmacy.Presentation.Module.Workflow.ViewModels.WorkflowDataViewModelSelectedEvent}" />
    public class WorkflowDataViewModelSelectedEvent :
        CompositePresentationEvent<WorkflowDataViewModelSelectedEvent>
    {
        /// <summary>
        /// Gets or sets the selected workflow data view model.
        /// </summary>
        public WorkflowDataViewModel SelectedWorkflowDataViewModel { get; set; }
    }
}

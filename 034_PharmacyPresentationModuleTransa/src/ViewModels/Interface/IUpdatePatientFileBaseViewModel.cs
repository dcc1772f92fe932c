using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    /// <summary>
    /// Common contract for every step of the update patient file wizard; the Next button relies on
    /// these checks before moving on.
    /// </summary>
    public interface IUpdatePatientFileBaseViewModel : IContainerViewModel, IDirtyFlagAware
    {
        /// <summary>
        /// True if the user has checked the modify option in the containing step.
        /// </summary>
        bool HasRequestedChanges();

        /// <summary>
        /// True if there are no mandatory elements that have not been completed by the user.
        /// </summary>
        bool CanGoNext();

        /// <summary>
        /// The contract is passed by ref so each step can write its own part into the shared
        /// parameters, or replace the instance outright.
        /// </summary>
        void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters);

        /// <summary>
        /// True the Next button should consider that no modification has been requested and has a warning.
        /// </summary>
        bool MustShowNoChangeSelectedWarning();

        /// <summary>
        /// True when it is required to validate before proceeding to next tab
        /// </summary>
        bool ValidationRequired { get; }

        /// <summary>
        /// Validates the current view model and then runs the action
        /// </summary>
        void ValidateAndDo(System.Action actionNext);
    }
}

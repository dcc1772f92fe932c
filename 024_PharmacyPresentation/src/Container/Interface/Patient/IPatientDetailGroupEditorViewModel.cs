using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Editor for one patient group, tied back to its parent grid.
    /// </summary>
    public interface IPatientDetailGroupEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Set current group item in edit model
        /// </summary>
        /// <param name="isNewOne"></param>
        /// <param name="patientGroup"></param>
        void SetPatientDetailGroupEditorData(bool isNewOne, PatientGroupDataContract patientGroup);

        /// <summary>
        /// Refresh editable group item grid data after 
        /// changes in other screen.
        /// </summary>
        void RefreshPatientDetailGroupEditor();
        /// <summary>
        /// Get / set the parent calling grid's view model
        /// </summary>
        IPatientDetailGroupViewModel ParentGridViewModel { get; set; }
    }
}

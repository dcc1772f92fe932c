/*
 * Declares what a care plan note list view model offers its composite: it reloads notes for a
 * patient, keeps the selected note and an observable note list, and filters that list.
 */
using System;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientCarePlanNoteListViewModel : IContainerViewModel
    {
        PatientCarePlanNoteCompositeViewModel ParentCompositeViewModel { get; set; }
        Guid? LastRefreshedPatientUniqueId { get; set; }
 
        /// <summary>
        /// The last two parameters are optional and default to no preselected note and no group
        /// selection.
        /// </summary>
        void RefreshView(Guid? patientUniqueId, bool forceRefresh, bool selectCreateWorkflow, Guid? selectedCarePlanNoteUniqueId = null, bool selectGroup = false);
        bool IncludeDeleted { get; }
        void SelectCarePlan(Guid? uniqueId);
        PatientCarePlanNoteBaseItemViewModel SelectedCarePlanNote { get; }
        bool SetFocus();

        ObservableConcurrentCollection<PatientCarePlanNoteBaseItemViewModel> CarePlanNoteList { get; }
        void ResetDefault();

        void ApplyFilters();
    }
}

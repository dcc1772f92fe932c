/*
 * Detail view of one care plan note and its appointments, follow-ups, metadata and scanned images.
 * It is linked to the parent composite view model.
 */
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientCarePlanNoteDetailViewModel : IContainerViewModel
    {
        PatientCarePlanNoteCompositeViewModel ParentCompositeViewModel { get; set; }
        /// <summary>
        /// Reloads the view from a note. The flags choose whether to clear the dirty state and
        /// whether workflow locking applies.
        /// </summary>
        void RefreshView(CarePlanNoteDataContract carePlanNote, bool resetDirtyFlag, bool isWorkflowLocked);
        CarePlanNoteDataContract Binding { get; }
        void SetFocusOnNote();
        void CreateAppointment();
        void CreateVirtualVisit();
        void DeleteAppointment(AppointmentSummaryDataContract appointment);

        /// <summary>
        /// Takes the follow-up task items as a list, so several can be applied in one call.
        /// </summary>
        void UpdateCarePlanNoteFollowUp(System.Collections.Generic.List<TaskItemDataContract> taskItems);
        void CreateCarePlanNoteFollowUp();
        /// <summary>
        /// Matches IPatientCarePlanMetadataListViewModel.ResetMetadataList by name.
        /// </summary>
        void ResetMetadataList();
        void AddScannedImage();
    }
}

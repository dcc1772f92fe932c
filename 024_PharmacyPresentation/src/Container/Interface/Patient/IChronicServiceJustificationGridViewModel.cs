/*
 * Describes the chronic-service-justification grid view model. It is a patient-detail composite
 * child that persists an array of justifications, is loaded from a patient, and offers add,
 * cancel, save and command refresh.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Persistence;


namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IChronicServiceJustificationGridViewModel : IContainerViewModel, IPersistenceService<ChronicServiceJustificationDataContract[]>, IPatientDetailCompositeChildViewModel
    {
        void SetCurrentChronicServiceJustification(PatientDataContract patient);

        void DoAddChronicServiceJustification();
        void DoCancel();
        /// <summary>
        /// Receives the editor mode with both the modified and the original justification, so both
        /// versions are available at save time.
        /// </summary>
        void DoSave(EditorMode mode, ChronicServiceJustificationDataContract chronicServiceJustificationModified, ChronicServiceJustificationDataContract chronicServiceJustificationOriginal);

        void RefreshCommand();
        void SetPatient(PatientDataContract patient);
    }
}

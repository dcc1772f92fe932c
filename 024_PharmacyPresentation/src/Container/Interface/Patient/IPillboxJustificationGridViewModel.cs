/*
 * Contract for the grid of a patient's pillbox justifications, which persists the justification
 * array and also acts as a child of the patient detail composite.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPillboxJustificationGridViewModel : IContainerViewModel, IPersistenceService<PillboxJustificationDataContract[]>, IPatientDetailCompositeChildViewModel
    {
        void SetCurrentPillboxJustification(PatientDataContract patient);
        void DoAddPillboxJustification();
        void DoCancel();
        /// <summary>
        /// Takes the editor mode plus both the modified and the original justification.
        /// </summary>
        void DoSave(EditorMode mode, PillboxJustificationDataContract pillboxJustificationModified, PillboxJustificationDataContract pillboxJustificationOriginal);
        void RefreshCommand();
        void SetPatient(PatientDataContract patient);
    }
}

/*
 * Container view model that edits and persists a patient's auto-refill preferences.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientAutoRefillPreferencesViewModel : IContainerViewModel, IPersistenceService<PatientDataContract>
    {
        void SetPatientAutoRefillPreferencesData(PatientDataContract patient);
    }
}

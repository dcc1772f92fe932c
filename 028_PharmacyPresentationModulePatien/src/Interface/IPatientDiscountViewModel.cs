/*
 * Declares a discount view model that is loaded from a patient data contract and persists through
 * IPersistenceService typed on that same contract.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientDiscountViewModel : IContainerViewModel, IPersistenceService<PatientDataContract>
    {
        void SetPatientDiscountData(PatientDataContract patient);
    }
}

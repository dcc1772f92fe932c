/*
 * Declares the personalization view model. It is loaded from a BindingList of personalization
 * contracts but persists a whole PatientDataContract.
 */
using System.ComponentModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientPersonalizationViewModel : IContainerViewModel, IPersistenceService<PatientDataContract>
    {
        void SetPatientPersonalizationData(BindingList<PatientPersonalizationDataContract> patientPersonalizationData);
    }
}

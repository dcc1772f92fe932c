/*
 * Declares a consent grid view model that sits in a container and persists an array of patient
 * consent contracts through IPersistenceService.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.ViewModelService.Persistence;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientConsentGridViewModel : IContainerViewModel, IPersistenceService<PatientConsentDataContract[]>
    {
        void SetConsentGridViewData(PatientConsentDataContract[] patientConsentList);
        void CreateConsentGridItem();
        /// <summary>
        /// Receives the consent editor's modal result, typed on the consent data contract.
        /// </summary>
        void PatientConsentEditorAction(PatientConsentModalResult<PatientConsentDataContract> editorActionResult);
        IPatientConsentViewModel PatientConsentParentViewModel { get; set; }
    }
}

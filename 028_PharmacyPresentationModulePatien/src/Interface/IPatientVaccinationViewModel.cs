/*
 * Declares the patient vaccination view model. It persists a vaccination array and is loaded
 * together with a DIS profile. It takes editor modal results through DoSave and DoCancel, and the
 * profile can be refreshed on its own.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientVaccinationViewModel : IContainerViewModel, IPersistenceService<VaccinationDataContract[]>
    {
        IPatientDetailCompositeViewModel PatientComposite { get; set; }
        void CreatePatientVaccine();
        void SetCurrentVaccines(VaccinationDataContract[] patientVaccines, DisProfileDataContract disProfile);
        void DoCancel(ModalResult<VaccinationDataContract> modalResult);
        void DoSave(ModalResult<VaccinationDataContract> modalResult);
        void RefreshDisProfile(DisProfileDataContract disProfileDataContract);
        /// <summary>
        /// Receives a list of difference items typed on VaccinationDataContract, used to
        /// synchronize with the DIS patient.
        /// </summary>
        void RefreshSynchronizeDisPatient(List<IDifferenceItemViewModel<VaccinationDataContract>> vaccinationDifferences);
    }
}

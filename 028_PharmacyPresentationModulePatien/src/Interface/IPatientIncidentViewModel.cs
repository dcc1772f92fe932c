/*
 * Declares the patient incident list view model. It persists an incident array, is loaded through
 * SetCurrentIncidents, and gets editor modal results through DoSave and DoCancel.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientIncidentViewModel : IContainerViewModel, IPersistenceService<PatientIncidentDataContract[]>
    {
        /// <summary>
        /// Link to the patient detail composite that hosts this view model.
        /// </summary>
        IPatientDetailCompositeViewModel PatientComposite { get; set; }
        void SetCurrentIncidents(PatientIncidentDataContract[] patientIncidents);
        void CreatePatientIncident();
        void DoSave(ModalResult<PatientIncidentDataContract> modalResult);
        void DoCancel(ModalResult<PatientIncidentDataContract> modalResult);
    }
}

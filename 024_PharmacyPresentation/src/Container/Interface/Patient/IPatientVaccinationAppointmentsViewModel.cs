/*
 * Contract for a container view model bound to an array of patient appointment summaries, which it
 * also persists through the persistence service.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientVaccinationAppointmentsViewModel : IContainerViewModel,
        IPersistenceService<PatientAppointmentSummaryDataContract[]>
    {
        void SetBinding(PatientAppointmentSummaryDataContract[] vaccinations);
        bool HasItem { get; }
    }
}

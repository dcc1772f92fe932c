/*
 * Defines one row of the patient appointments grid as a grid item and persistence service for an
 * AppointmentSummaryDataContract.
 */
using Pharmacy.DataContract.Agenda;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientAppointmentsGridViewItemModel : IGridViewItemModel<AppointmentSummaryDataContract>, IPersistenceService<AppointmentSummaryDataContract>
    {
        void SetCurrentAppointmentDataContract(AppointmentSummaryDataContract appointmentDataContract);
    }
}

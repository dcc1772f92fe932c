/*
 * Describes the patient appointments view model, which takes an array of appointment summaries
 * with a flag to reset filters, exposes tab visibility and links to the patient composite.
 */
using Pharmacy.DataContract.Agenda;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientAppointmentsViewModel : IContainerViewModel
    {
        IPatientDetailCompositeViewModel PatientComposite { get; set; }

        void SetCurrentAppointments(AppointmentSummaryDataContract[] appointments, bool resetFilters);
        bool IsAppointmentsTabVisible { get; set; }
    }
}

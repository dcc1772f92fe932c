/*
 * Appointment list for a care plan note, holding its parent note detail.
 */
using Pharmacy.Presentation.Container.Interface.Patient;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientCarePlanNoteAppointmentsViewModel : IPatientAppointmentsViewModel
    {
        IPatientCarePlanNoteDetailViewModel ParentComposite { get; set; }
    }
}

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Appointment row of a care plan note.
    /// </summary>
    public interface IPatientAppointmentsCarePlanNoteGridViewItemModel : IPatientAppointmentsGridViewItemModel
    {
    }
}

/*
 * Origin of an appointment edit; None, value 0, is the default.
 */
namespace Pharmacy.DataContract.Agenda.Enum
{
    public enum EditAppointmentSource
    {
        None = 0,
        Patient = 1,
        CarePlan = 2,
        Dashboard = 3
    }
}

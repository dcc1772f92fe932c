/*
 * Change applied to an appointment; None, value 0, is the default.
 */
namespace Pharmacy.DataContract.Agenda
{
    public enum AppointmentAction
    {
        None = 0,
        Add = 1,
        Update = 2,
        Delete = 3
    }
}

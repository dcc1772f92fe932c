/*
 * Holds agenda parameter keys as constant strings whose values differ in casing style.
 */
namespace Pharmacy.Presentation.Container.Parameter
{
    public static class AgendaParameter
    {
        public const string AppointmentNotified = "AppointmentNotified";
        public const string ParameterShowAppointmentWindowParam = "showAppointmentWindowParam";
    }
}

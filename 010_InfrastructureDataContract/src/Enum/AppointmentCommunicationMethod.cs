/*
 * Numbers one appointment channel as 0–2 rather than as bits. Its values therefore differ from
 * AllowedAppointmentCommunicationMethods; for example, VirtualVisit is 2 here but 4 there.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AppointmentCommunicationMethod))]
    public enum AppointmentCommunicationMethod
    {
        InPerson = 0,
        Phone = 1,
        VirtualVisit = 2
    }
}

/*
 * Which online appointment requests need checking: none, only those with a note, or all.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.OnlineAppointmentRequestValidation))]
    public enum OnlineAppointmentRequestValidation
    {
        None,
        OnlyAppointmentsContainingNote,
        AllAppointments
    }
}

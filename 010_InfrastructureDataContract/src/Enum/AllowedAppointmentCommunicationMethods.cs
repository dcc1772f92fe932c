/*
 * Flags for allowed appointment channels, with None at 0 and one bit per channel. For example,
 * allowing in-person and virtual visits gives 1 | 4 = 5.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.AllowedAppointmentCommunicationMethods))]
    public enum AllowedAppointmentCommunicationMethods : int
    {
        None = 0,
        AuthorizeInPerson = 1,
        AuthorizePhone = 2,
        AuthorizeVirtualVisit = 4
    }
}

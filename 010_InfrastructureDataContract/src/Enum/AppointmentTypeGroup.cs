/*
 * Numbers appointment-type groups, tied to its resource class. None is 0 and is distinct from All,
 * which is 1.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AppointmentTypeGroup))]
    public enum AppointmentTypeGroup
    {
        None = 0,
        All = 1,
        AllGeneralConsultation = 2,
        AllVaccination = 3
    }
}

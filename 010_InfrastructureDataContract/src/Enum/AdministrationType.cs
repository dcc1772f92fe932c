using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AdministrationType))]
    public enum AdministrationType
    {
        /// <summary>
        /// Zero, time of day, is the default way administration times are expressed.
        /// </summary>
        TimeOfDay = 0,
        HourOfAdministration = 1,
        HourOfAdministrationInternational = 2,

        Continuous = 3,

        Daily = 4
    }
}

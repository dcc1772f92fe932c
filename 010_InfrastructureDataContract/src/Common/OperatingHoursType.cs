/*
 * Numbers operating-hours modes with Closed as 0, so an unset value reads as Closed. Custom is 3,
 * and the attribute ties the enum to its resource class.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// DataMember OperatingHours.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.OperatingHoursType))]
    public enum OperatingHoursType
    {
        Closed = 0,
        Open = 1,
        Open24Hours = 2,

        Custom = 3
    }
}

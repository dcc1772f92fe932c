using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PharmacyLinkDueDateType))]
    public enum PharmacyLinkDueDateType
    {
        /// <summary>
        /// TheSameDay is 0 and is the default.
        /// </summary>
        TheSameDay,
        TheNextDay,
        CustomPickupTime,

        /// <summary>
        /// A due date relative to the order
        /// </summary>
        Relative,

        /// <summary>
        /// A fixed due date
        /// </summary>
        Absolute,

        /// <summary>
        /// A fixed due date counted in operating days
        /// </summary>
        AbsoluteOperatingDays
    }
}

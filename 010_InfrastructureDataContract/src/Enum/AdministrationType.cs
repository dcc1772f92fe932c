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

        Daily = 4,
        /// <summary>
        /// Compliance pack administration: keepers and delivery packs.
        /// </summary>
        Keepers = 5,
        Delivery = 6,
        BlisterPack = 7,
        Trough = 8,
        CompliancePackRx = 9,

        /// <summary>
        /// Every administration type, as a filter.
        /// </summary>
        All = 10,
        Pass = 11,
        Bin = 12,
        NotAssociated = 13,
        DosesPerCell = 14,
        MedicationsPerCell = 15,

        /// <summary>
        /// The administrations of each prescription, as the group batch chart takes by default.
        /// </summary>
        RxAdministration = 16,

        /// <summary>
        /// No administration type set (a printing template that leaves it empty).
        /// </summary>
        None = 17,

        /// <summary>
        /// Compliance pack printing formats: box and pouch.
        /// </summary>
        Box = 18,
        Pouch = 19
    }
}

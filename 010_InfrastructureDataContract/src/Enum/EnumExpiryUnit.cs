using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Values start at 1, so 0 matches no unit; the members after Years name expiry rules rather
    /// than time lengths.
    /// </summary>
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumExpiryUnit))]
    public enum EnumExpiryUnit
    {
        Days = 1,
        Months,
        Years,
        AtEachService,
        SeeDateOnPackaging,
        ExpirationDaysAfterOpening,

        /// <summary>
        /// No expiry unit: the drug has no expiration date.
        /// </summary>
        None = 0,

        /// <summary>
        /// The drug never expires.
        /// </summary>
        Infinite = 7,

        /// <summary>
        /// The expiry counts back, in days, from the largest date.
        /// </summary>
        Max = 8
    }
}

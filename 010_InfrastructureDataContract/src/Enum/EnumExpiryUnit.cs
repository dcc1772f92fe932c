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
    }
}

/*
 * Period filters as short values, Custom 0 through OneYear 4.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Qualified; the bare name would bind to this enum.
    /// </summary>
    [EnumResource(typeof(Ressource.Prescription.Enum.TimePeriodFilter))]
    public enum TimePeriodFilter : short
    {
        Custom,
        OneMonth,
        ThreeMonths,
        SixMonths,
        OneYear
    }
}

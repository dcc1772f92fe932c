using Infrastructure.DataContract.Attributes;
using PercentageTypeRes = Infrastructure.DataContract.Resources.Enum.PercentageType;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Percentage type
    /// </summary>
    [EnumResource(typeof(PercentageTypeRes))]
    public enum PercentageType : short
    {
        /// <summary>
        /// Uses the cost to determine a percentage
        /// </summary>
        Cost,

        /// <summary>
        /// Use the total to determine a percentage
        /// </summary>
        Total,

        /// <summary>
        /// Use the retail price to determine a percentage
        /// </summary>
        RetailPrice,

        /// <summary>
        /// Use the fee to determin a percentage
        /// </summary>
        Fee
    }
}

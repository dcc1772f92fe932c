using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Specifies whether a discount applies through a fixed amount off,
    /// or the percent deducted.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.DiscountType))]
    public enum DiscountType
    {
        /// <summary>
        /// The discount is a fixed value.
        /// </summary>
        Amount = 0,

        /// <summary>
        /// The discount is a percent value.
        /// </summary>
        Percentage = 1
    }
}

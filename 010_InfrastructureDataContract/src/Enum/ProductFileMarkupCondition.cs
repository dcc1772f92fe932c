using Infrastructure.DataContract.Attributes;
using ProductFileMarkupConditionRes = Infrastructure.DataContract.Resources.Enum.ProductFileMarkupCondition;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the possible values of 'DisMarkupToApply' and 'NotDisMarkupToApply' change log properties.
    /// </summary>
    [EnumResource(typeof(ProductFileMarkupConditionRes))]
    public enum ProductFileMarkupCondition
    {
        /// <summary>
        /// The product cost/cost/price is lower than the threshold of Medicine or Non-Medicine price markups.
        /// </summary>
        Inferior = 0,
        /// <summary>
        /// The product cost/cost/price is higher than the threshold of Medicine or Non-Medicine price markups.
        /// </summary>
        Superior = 1
    }
}

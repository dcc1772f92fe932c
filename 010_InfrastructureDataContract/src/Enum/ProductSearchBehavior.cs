using Infrastructure.DataContract.Attributes;
using ProductSearchBehaviorRes = Infrastructure.DataContract.Resources.Enum.ProductSearchBehavior;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The behavior of the product search for Cyvivex, Signoff, Commerce and Ordering.
    /// </summary>
    [EnumResource(typeof(ProductSearchBehaviorRes))]
    public enum ProductSearchBehavior
    {
        /// <summary>
        /// Default behavior : Search including the generics
        /// </summary>
        SearchIncludingGenerics = 0,

        /// <summary>
        /// Exact match for at least one product
        /// </summary>
        ExactMatchForAtLeastOneProduct = 1,

        /// <summary>
        /// Exact match for every product
        /// </summary>
        ExactMatchForEveryProduct = 2
    }
}

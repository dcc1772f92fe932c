/*
 * Methods for spotting duplicated products, from None at 0 through product name, strength and form
 * at 4.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(DuplicateProductDetectionMethod))]
    public enum DuplicatedProductDetectionMethod
    {
        None = 0,
        UPC = 1,
        DINQuantity = 2,
        DINFormat = 3,
        ProductNameStrengthForm = 4,
    }
}

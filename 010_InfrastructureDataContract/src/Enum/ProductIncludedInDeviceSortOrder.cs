/*
 * Sort keys for products included in a device. Numbering starts at 1, so a default zero value
 * matches no member.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ProductIncludedInDeviceSortOrderRes))]
    public enum ProductIncludedInDeviceSortOrder
    {
        Din = 1,
        ProductName = 2,
        Manufacturer = 3,
        Supplier = 4
    }
}

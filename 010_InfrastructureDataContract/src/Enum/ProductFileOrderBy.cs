/*
 * Sort keys for a product file listing, numbered from zero and labelled through
 * ProductFileOrderByRes by the EnumResource attribute.
 */
using Infrastructure.DataContract.Attributes;
using ProductFileOrderByRes = Infrastructure.DataContract.Resources.Enum.ProductFileOrderBy;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ProductFileOrderByRes))]
    public enum ProductFileOrderBy
    {
        BrandName = 0,
        ProductIdentifier = 1,
        Manufacturer = 2,
        Supplier = 3,
        Class = 4
    }
}

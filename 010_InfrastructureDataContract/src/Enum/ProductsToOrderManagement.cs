/*
 * Three choices for handling products to order, each name giving the order of the supplier and
 * group lookups; zero is the default.
 */
using Infrastructure.DataContract.Attributes;
using ProductsToOrderManagementRes = Infrastructure.DataContract.Resources.Enum.ProductsToOrderManagement;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ProductsToOrderManagementRes))]
    public enum ProductsToOrderManagement
    {
        KeepProductFetchSupplier = 0,
        FetchSupplierThenGroup = 1,
        FetchGroupThenSupplier = 2
    }
}

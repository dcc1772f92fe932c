/*
 * Sort orders for the inventory report; unlike the history report it has no Date, and
 * GenericProductName takes 3.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.InventoryReportOrderBy))]
    public enum InventoryReportOrderBy
    {
        Product = 0,
        Manufacturer = 1,
        Supplier = 2,
        GenericProductName = 3
    }
}

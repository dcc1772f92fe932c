/*
 * Sort orders for the inventory history report: Date at 0, then Product, Manufacturer and Supplier
 * at 1 to 3.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.InventoryHistoryReportOrderBy))]
    public enum InventoryHistoryReportOrderBy
    {
        Date = 0,
        Product = 1,
        Manufacturer = 2,
        Supplier = 3
    }
}

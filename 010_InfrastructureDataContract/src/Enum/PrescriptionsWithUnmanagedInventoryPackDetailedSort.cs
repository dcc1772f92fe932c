/*
 * Sort for the unmanaged inventory pack detail report: product name 0, service date 1, user 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PrescriptionsWithUnmanagedInventoryPackDetailedSort))]
    public enum PrescriptionsWithUnmanagedInventoryPackDetailedSort
    {
        ProductName = 0,
        ServiceDate = 1,
        User = 2,
    }
}

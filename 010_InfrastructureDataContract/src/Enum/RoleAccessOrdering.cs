/*
 * Ordering permission values, one right each from Catalogs (1) to Receivings (5), with None at
 * zero as the default.
 */
using Infrastructure.DataContract.Attributes;
using RoleAccessOrderingRes = Infrastructure.DataContract.Resources.Enum.RoleAccessOrdering;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RoleAccessOrderingRes))]
    public enum RoleAccessOrdering
    {
        None = 0,
        Catalogs = 1,
        Configurations = 2,
        Invoices = 3,
        Orders = 4,
        Receivings = 5
    }
}

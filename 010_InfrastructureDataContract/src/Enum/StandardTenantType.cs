/*
 * Tenant kinds with resource text. Unknown = 0 is the default, and the named kinds run 1 to 4.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StandardTenantType))]
    public enum StandardTenantType
    {
        Unknown = 0,
        Cdm = 1,
        Pharmacy = 2,
        Banner = 3,

        HeadOffice = 4
    }
}

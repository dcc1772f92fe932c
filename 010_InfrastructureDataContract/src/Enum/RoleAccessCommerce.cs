/*
 * Commerce permission values, with None at zero as the default and two named rights.
 */
using Infrastructure.DataContract.Attributes;
using RoleAccessCommerceRes = Infrastructure.DataContract.Resources.Enum.RoleAccessCommerce;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RoleAccessCommerceRes))]
    public enum RoleAccessCommerce
    {
        None = 0,
        AccountReceivable = 1,
        Administration = 2
    }
}

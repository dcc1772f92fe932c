/*
 * Why a pack was deactivated; Other is 0, so an unset reason reads as Other.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PackDeactivationReason))]
    public enum PackDeactivationReason
    {
        Other,
        IncorrectData,
        Discontinued,
        NonCommercialized,
        Hidden
    }
}

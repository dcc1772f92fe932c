/*
 * License kinds with fixed numbers 0 to 7, linked by EnumResource to the same-named resource
 * class.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.LicenseType))]
    public enum LicenseType
    {
        CPHA = 0,
        DIS = 1,
        Professional = 2,
        MCIP = 3,
        Pat = 4,
        Prc = 5,
        Dispensing = 6,
        PensionPlan = 7
    }
}

/*
 * Points where processing may stop, with resource text; NeverStop = 0 is the default.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StopProcessSpot))]
    public enum StopProcessSpot
    {
        NeverStop = 0,
        BeforeBilling = 1,
        AtTheEnd = 2
    }
}

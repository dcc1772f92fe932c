/*
 * Three choices with resource text for stopping an Rx when copying; DisplayNotification = 0 is the
 * default.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StopRxWhenCopyingRx))]
    public enum StopRxWhenCopyingRx
    {
        DisplayNotification = 0,
        AlwaysStopRx = 1,
        NeverStopRx = 2
    }
}

/*
 * Activate and Suspend share the numbers 0 and 1 with ServerStatus Active and Suspended.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ServerStatusActionRes))]
    public enum ServerStatusAction
    {
        Activate = 0,
        Suspend = 1
    }
}

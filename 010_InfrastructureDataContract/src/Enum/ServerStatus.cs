/*
 * Two server states: Active at zero and Suspended at 1.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ServerStatusRes))]
    public enum ServerStatus
    {
        Active = 0,
        Suspended = 1
    }
}

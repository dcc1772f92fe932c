/*
 * Combinable access bits 1–8 with no zero member; for example, Allow | Read is 10.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum AccessStatus : int
    {
        Deny = 1,
        Allow = 2,
        AssignUserContext = 4,
        Read = 8
    }
}

/*
 * Combinable renewal state bits, one power of two each from Due (1) to NotRenewable (16384), so
 * Due | Deferred gives 5.
 */
using System;
using Infrastructure.DataContract.Attributes;
using RenewableStateRes = Infrastructure.DataContract.Resources.Enum.RenewableState;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RenewableStateRes))]
    [Flags]
    public enum RenewableState
    {
        /// <summary>
        /// Zero, so HasFlag(EmptyState) returns true for any value.
        /// </summary>
        EmptyState = 0,
        Due = 1,
        NotDue = 2,
        Deferred = 4,
        Stopped = 8,
        Done = 16,
        DoneButExtendable = 32,

        Vigilanced = 64,

        Unfilled = 128,

        Expired = 256,

        Filled = 512,

        DayLimitReached = 1024,

        Renewable = 2048,
        Undr = 4096,
        Fne = 8192,
        NotRenewable = 16384
    }
}

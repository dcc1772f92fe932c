/*
 * Holds a single abort reason at 1, so the default value 0 names no member.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum AbortInternalReason : int
    {
        RxAdaptedRenewed = 1
    }
}

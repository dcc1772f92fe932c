/*
 * Short-sized flags; a value of 3 holds both Adjudicator and Dis.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum StandardThirdPartyType : short
    {
        None = 0,
        Adjudicator = 1,
        Dis = 2
    }
}

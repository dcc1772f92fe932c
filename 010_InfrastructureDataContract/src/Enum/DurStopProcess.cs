/*
 * Combinable bit flags per DUR level and stage; for example Level1BeforeBilling | Level3AtTheEnd
 * gives 0x21.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum DurStopProcess
    {
        None = 0,
        Level1BeforeBilling = 0x000001,
        Level1AtTheEnd = 0x000002,
        Level2BeforeBilling = 0x000004,
        Level2AtTheEnd = 0x000008,
        Level3BeforeBilling = 0x000010,
        Level3AtTheEnd = 0x000020,
    }
}

/*
 * Byte-sized flags; six single bits from 1 to 32 leave 64 and 128 free.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum SpecialConsiderationAutomaticSelection : byte
    {
        None = 0,
        AutomaticSelection = 1,
        Disabled = 2,
        Notification = 4,
        No = 8,
        Valid = 16,
        ProgramConfiguration = 32
    }
}

/*
 * Combinable bits for validation failures when queuing to a dispenser; InactivePatient |
 * DeceasedPatient gives 0x06, and None (0) means no bit is set.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum QueueToDispenserValidationError
    {
        None = 0x00,
        InvalidStartDate = 0x01,
        InactivePatient = 0x02,
        DeceasedPatient = 0x04,
        DeletedPatient = 0x08,
        TemporarilyDeactivatedFromGroupPatient = 0x10,
        Unknown = 0x20,
        OutputIgnored = 0x40,
        NoResponseReceived = 0x80
    }
}

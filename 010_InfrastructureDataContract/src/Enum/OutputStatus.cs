/*
 * Output status with fixed numbers 0 to 21; Printed is 0, so a default value reads as Printed
 * rather than None, which is 21.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.OutputStatus))]
    public enum OutputStatus
    {
        Printed = 0,
        Prepared = 1,
        Accepted = 2,
        Obsolete = 3,
        Rejected = 4,
        Done = 5,
        Delivered = 6,
        Queued = 7,
        Error = 8,
        Sent = 9,
        Cancelled = 10,
        Received = 11,
        NotSentToProvider = 12,

        OutputFileExists = 13,

        WaitingForAcceptance = 14,

        WorkOrderStatusUpdateSucceeded = 15,
        /// <summary>
        /// IN_PREPARATION and TO_PREPARE keep their upper-case spelling, so parsing by name must
        /// match it exactly.
        /// </summary>
        IN_PREPARATION = 16,
        Transferring = 17,
        InProgressInDispenser = 18,
        TO_PREPARE = 19,
        PartiallyReceived = 20,

        /// <summary>
        /// No dispenser status (listed with the processed outputs of the automatic dispensers).
        /// </summary>
        None = 21
    }
}

using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Statuses for a claim
    /// </summary>
    [EnumResource(typeof(Resources.Enum.ClaimStatus))]
    public enum ClaimStatus
    {
        /// <summary>
        /// Claim is rejected
        /// </summary>
        Rejected = 0,

        /// <summary>
        /// Claim is accepted
        /// </summary>
        Accepted = 1,

        /// <summary>
        /// Claim is skipped
        /// </summary>
        Skipped = 2,

        /// <summary>
        /// Claim is only sent to pay cash object in dispense
        /// </summary>
        PayCash,

        /// <summary>
        /// Patient for whom the claim was sent is not recognized by the remote service
        /// </summary>
        Retry,

        /// <summary>
        /// Service of the claim is completed by remote service, the result is set
        /// </summary>
        Completed,

        /// <summary>
        /// Dispense after a beneficiary inconsistency sent by the system
        /// </summary>
        ReturnEditMode,

        /// <summary>
        /// The beneficiary override
        /// </summary>
        CancelModifications,

        /// <summary>
        /// The dispense is reopen in edit mode
        /// </summary>
        Edit,

        /// <summary>
        /// The dispense is cancel but is not deleted as the service is not completed
        /// </summary>
        Delete,

        /// <summary>
        /// The claim was entered
        /// </summary>
        ClaimEntered,

        /// <summary>
        /// The claim has an error
        /// </summary>
        ClaimWithError,

        Acknowledged,

        NotClaim,

        NotCovered,

        Originator,

        Paid,
        /// <summary>
        /// The claim was reversed.
        /// </summary>
        Reversed = 17
    }
}

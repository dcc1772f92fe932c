using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// An action a user can take on a notification. Unknown is 0 and is the default for an unset
    /// value. The values are implicit, so new members must be appended.
    /// </summary>
    public enum WorkflowNotificationAction
    {
        Unknown,
        Accepted,
        Rejected,
        Ignored,
        Retry,
        Next,
        Cash,
        EditMode,
        CancelModifications,
        Queuing,
        ManageIssue,
        SynchronizePayment,
        Reasons,
        EditClaim,
        CancelClaim,
        DeleteClaim,
        PrintReceipt,
        CancelReceipt,
        Response,
        SendAccumulatedClaims,
        PrintBatchBilling,
        PinSelection,
        ManageReason,
        CancelReason,
        Continue,
        PrintCounsellingSheet,
        CancelPrintCounsellingSheet,
        LinkLicense,
        SignOff,
        ConfirmInitialMeeting
    }
}

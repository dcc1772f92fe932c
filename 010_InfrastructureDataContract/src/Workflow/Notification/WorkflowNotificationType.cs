/*
 * Names the types of workflow notification in two numbered blocks, one running from 0 to 24 and
 * one from 100 to 106; no member takes a value from 25 to 99.
 */
namespace Infrastructure.DataContract.Workflow.Notification
{
    public enum WorkflowNotificationType
    {
        Unknown,
        FaultExceptionNotification,
        WorkflowClaimNotification,
        WorkflowCommunicationNotification,
        WorkflowDURVigilanceAlert,
        WorkflowErrorNotification,
        WorkflowValidationNotification,
        WorkflowDisNotification,
        WorkflowDisSyncNotification,
        WorkflowPatientFoundNotification,
        /// <summary>
        /// Set to 11, so no member has the value 10; the members after it continue from 12 up to
        /// 24.
        /// </summary>
        WorkflowRequestDataNotification = 11,
        WorkflowReceiptNotification,
        WorkflowBillingNotification,
        WorkflowCancelReasonNotification,
        WorkflowDURVigilanceNotification,
        WorkflowERarNotification,
        WorkflowDisBroadcastNotification,
        WorkflowInformationNotification,
        WorkflowRequestAACPriceNotification,
        WorkflowRxEntryValidationSignOffMissingNotification,
        WorkflowTorsaTroDocumentNotification,
        WorkflowPharmacyLinkDocumentNotification,
        WorkflowPharmacyLinkVerifyPatientIdentityNotification,
        WorkflowContentContainerValidationSignOffMissingNotification,

        // The names the notification contracts and the workflow server use
        ValidationRaiseAlert = 100,
        /// <summary>
        /// Counts on from 100, so VigilanceResultFail is 101 and BroadcastToDisLog is 106.
        /// </summary>
        VigilanceResultFail,
        RequestDurVigilanceWorkflow,
        ShowWorkflowError,
        ShowMasterWorkflowError,
        DisSyncTagFromMaster,
        BroadcastToDisLog,
    }
}

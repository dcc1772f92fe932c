namespace Pharmacy.Presentation.Common
{
    /// <summary>
    /// The names of the regions that the presentation core and the modules fill.
    /// </summary>
    public static class RegionNames
    {
        public const string AboutRegion = "AboutRegion";
        public const string AccessKeysListRegion = "AccessKeysListRegion";
        public const string AddDeliveryAddressRegion = "AddDeliveryAddressRegion";
        public const string AddDeliveryPhoneNumberRegion = "AddDeliveryPhoneNumberRegion";
        public const string AddPackRegion = "AddPackRegion";
        public const string AddPatientPaymentCardRegion = "AddPatientPaymentCardRegion";
        public const string AddWorkOrderInterventionViewRegion = "AddWorkOrderInterventionViewRegion";
        public const string AttachScannedImagesRegion = "AttachScannedImagesRegion";
        public const string ClaimGroupBatchProgressionRegion = "ClaimGroupBatchProgressionRegion";
        public const string CompliancePackTemplateMangagerRegion = "CompliancePackTemplateMangagerRegion";
        public const string DISGroupBatchProgressionRegion = "DISGroupBatchProgressionRegion";
        public const string DisAuthenticationProvinceViewRegion = "DisAuthenticationProvinceViewRegion";
        public const string DisAuthenticationViewRegion = "DisAuthenticationViewRegion";
        public const string ErarDetailRegion = "ErarDetailRegion";
        public const string EventsHistoryViewerRegion = "EventsHistoryViewerRegion";
        public const string FailedClaimGroupBatchProgressionRegion = "FailedClaimGroupBatchProgressionRegion";
        public const string FastUserAccessRegion = "FastUserAccessRegion";
        public const string GroupBatchProgressionRegion = "GroupBatchProgressionRegion";
        public const string HtmlViewerRegion = "HtmlViewerRegion";
        public const string InputCommentRegion = "InputCommentRegion";
        public const string NotificationCancelReasonRegion = "NotificationCancelReasonRegion";
        public const string PackInformationRegion = "PackInformationRegion";
        public const string PreAuthorizedRefillConsentEditorRegion = "PreAuthorizedRefillConsentEditorRegion";
        public const string PreAuthorizedRefillEditorViewRegion = "PreAuthorizedRefillEditorViewRegion";
        public const string PreAuthorizedRefillNextRefillConfirmationViewRegion = "PreAuthorizedRefillNextRefillConfirmationViewRegion";
        public const string PreAuthorizedRefillNextRefillEditorViewRegion = "PreAuthorizedRefillNextRefillEditorViewRegion";
        public const string PrintWithOptionsRegion = "PrintWithOptionsRegion";
        public const string QuickProductCreationRegion = "QuickProductCreationRegion";
        public const string RxDataEntryTaskItemEditorRegion = "RxDataEntryTaskItemEditorRegion";
        public const string ShellViewportRegion = "ShellViewportRegion";
        public const string ShowMessageRegion = "ShowMessageRegion";
        public const string WorkOrderCreateRegion = "WorkOrderCreateRegion";
        public const string WorkOrderNoteEditorViewRegion = "WorkOrderNoteEditorViewRegion";
    }
}

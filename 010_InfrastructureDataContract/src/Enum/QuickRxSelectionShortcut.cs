using Infrastructure.DataContract.Attributes;
using QuickRxSelectionShortcutRes = Infrastructure.DataContract.Resources.Enum.QuickRxSelectionShortcut;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the quick shortcut selection that can be selected in the UI for the multi-Rx operations
    /// </summary>
    [EnumResource(typeof(QuickRxSelectionShortcutRes))]
    public enum QuickRxSelectionShortcut
    {
        /// <summary>
        /// Default action when clicking outside of the result list (in the blank space) (no unselection)
        /// </summary>
        Default = 0,
        /// <summary>
        /// Select every existing Rx
        /// </summary>
        SelectAll = 1,
        /// <summary>
        /// Select all the Rx that have the eligibility CompliancePack option checked
        /// </summary>
        CompliancePack = 2,
        /// <summary>
        /// Select all the Rx that have the eligibility CompliancePack option checked (also including the one that are currently deferred)
        /// </summary>
        CompliancePackIncludingDeferred = 3,
        /// <summary>
        /// Select all the Rx that have the eligibility SpecializedPackaging option checked
        /// </summary>
        SpecializedPackaging = 4,
        /// <summary>
        /// Select all the Rx that have the eligibility SpecializedPackaging option checked (also including the one that are currently deferred)
        /// </summary>
        SpecializedPackagingIncludingDeferred = 5,
        /// <summary>
        /// Select all the Rx that are in a batch that have the eligibility InBatch option checked
        /// </summary>
        InBatch = 6,
        /// <summary>
        /// Select all the Rx that are in a batch that have the eligibility InBatch option checked (also including the one that are currently deferred)
        /// </summary>
        InBatchIncludingDeferred = 7,
        /// <summary>
        /// Select all the Rx that have the eligibility PatientPortal option checked
        /// </summary>
        PatientPortal = 8,
        /// <summary>
        /// Select all the Rx that have the eligibility RxQueueCount option checked
        /// </summary>
        OrderRefill = 9,

        /// <summary>
        /// Select all the Rx that have the eligibility PatientPortalOrder option checked
        /// </summary>
        OrderRenewal = 10,
        /// <summary>
        /// Select all the Rx that have the eligibility EMarChart option checked
        /// </summary>
        RxOnMarChart = 11,
        /// <summary>
        /// Select all the Rx that have the eligibility EMarChart option checked (also including the one that are currently deferred)
        /// </summary>
        RxOnMarChartIncludingDeferred = 12,
        /// <summary>
        /// Select all the Rx that have the eligibility CurrentDay option checked
        /// </summary>
        CurrentDay = 13,
        /// <summary>
        /// Select all the Rx that have the eligibility DeferredAndOpenCurrentDay option checked
        /// </summary>
        CurrentDayDeferredRx = 14,
        /// <summary>
        /// Unselect all the selection
        /// </summary>
        UnselectAll = 15,
        /// <summary>
        /// Custom. This shortcut is used to indicate that the user manually (Ctrl+click, Shift+click) had a multiple selection of Rx in the result list. There is no actual action, it is only used as a mean to know that the user had DIY selection.
        /// </summary>
        Custom = 16,
        PrescriberSelection = 17
    }
}

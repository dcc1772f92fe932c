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
        PrescriberSelection = 17,
        /// <summary>
        /// Select the Rx of the second prescriber
        /// </summary>
        Prescriber2Selection = 18,
        /// <summary>
        /// Select the Rx of the third prescriber
        /// </summary>
        Prescriber3Selection = 19,
        /// <summary>
        /// Select the Rx of the fourth prescriber
        /// </summary>
        Prescriber4Selection = 20,
        /// <summary>
        /// Select the Rx of the fifth prescriber
        /// </summary>
        Prescriber5Selection = 21,
        /// <summary>
        /// Select the patient
        /// </summary>
        PatientSelection = 22,
        /// <summary>
        /// Cost separation
        /// </summary>
        CostSeparation = 23,
        /// <summary>
        /// Drug interaction
        /// </summary>
        DrugInteraction = 24,
        /// <summary>
        /// Privacy
        /// </summary>
        Privacy = 25,
        /// <summary>
        /// Rx and printing preferences
        /// </summary>
        RxAndPrintingPreferences = 26,
        /// <summary>
        /// Open the patient file
        /// </summary>
        OpenDossierPatient = 27,
        /// <summary>
        /// Active prescriptions
        /// </summary>
        ActivePrescriptions = 28,
        /// <summary>
        /// Select the prescriber assistant
        /// </summary>
        PrescriberAssistantSelection = 29,
        /// <summary>
        /// Select the legal information
        /// </summary>
        LegalInformationSelection = 30,
        /// <summary>
        /// Select the clinic
        /// </summary>
        ClinicSelection = 31,
        /// <summary>
        /// Continue
        /// </summary>
        Continue = 32,
        /// <summary>
        /// Open the professional file
        /// </summary>
        OpenDossierProfessionnel = 33
    }
}

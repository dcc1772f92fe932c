/*
 * Bit mask of enabled quick selection shortcuts, one bit each from bit 0 (SelectAll) to bit 27
 * (PrescriberClinic, 134217728), so any set of shortcuts fits in one int. The names echo
 * QuickRxSelectionShortcut, but the numbers differ, so a value of one enum can't be cast to the
 * other.
 */
using System;
using Infrastructure.DataContract.Attributes;
using QuickSelectionOptionsActivationRes = Infrastructure.DataContract.Resources.Enum.QuickSelectionOptionsActivation;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(QuickSelectionOptionsActivationRes))]
    public enum QuickSelectionOptionsActivation
    {
        None = 0,
        SelectAll = 1,
        CompliancePack = 2,
        /// <summary>
        /// CompliancePackIncludingDeferred is 3 in QuickRxSelectionShortcut but 4 here, so mapping
        /// between the two must go by name.
        /// </summary>
        CompliancePackIncludingDeferred = 4,
        SpecializedPackaging = 8,
        SpecializedPackagingIncludingDeferred = 16,
        InBatch = 32,
        InBatchIncludingDeferred = 64,
        /// <summary>
        /// One bit whose name pairs the PatientPortal (8) and OrderRefill (9) shortcuts of
        /// QuickRxSelectionShortcut.
        /// </summary>
        PatientPortalOrOrderRefill = 128,
        RxOnMarChart = 256,
        RxOnMarChartIncludingDeferred = 512,
        CurrentDay = 1024,
        CurrentDayDeferredRx = 2048,
        UnselectAll = 4096,

        /// <summary>
        /// Defined for the phone formulary requests
        /// </summary>
        OrderRenewal = 8192,
        /// <summary>
        /// Quick selection shortcuts of the Rx list (patient, prescribers and option pages).
        /// </summary>
        Prescriber1 = 16384,
        Prescriber2 = 32768,
        Prescriber3 = 65536,
        Prescriber4 = 131072,
        Prescriber5 = 262144,
        Patient = 524288,
        CostSeparation = 1048576,
        DrugInteraction = 2097152,
        Privacy = 4194304,
        RxAndPrintingPreferences = 8388608,
        OpenDossierPatient = 16777216,
        ActivePrescriptions = 33554432,
        PrescriberAssistant = 67108864,
        PrescriberClinic = 134217728
    }
}

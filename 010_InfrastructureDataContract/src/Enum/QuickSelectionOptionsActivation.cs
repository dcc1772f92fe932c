using System;
using Infrastructure.DataContract.Attributes;
using QuickSelectionOptionsActivationRes = Infrastructure.DataContract.Resources.Enum.QuickSelectionOptionsActivation;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Bit flags: each value enables one quick selection option and can be combined; every new
    /// member needs the next power of two.
    /// </summary>
    [Flags]
    [EnumResource(typeof(QuickSelectionOptionsActivationRes))]
    public enum QuickSelectionOptionsActivation
    {
        None = 0,
        SelectAll = 1,
        CompliancePack = 2,
        CompliancePackIncludingDeferred = 4,
        SpecializedPackaging = 8,
        SpecializedPackagingIncludingDeferred = 16,
        InBatch = 32,
        InBatchIncludingDeferred = 64,
        /// <summary>
        /// A single bit covers both the patient portal and refill order shortcuts, which are
        /// separate values in QuickRxSelectionShortcut.
        /// </summary>
        PatientPortalOrOrderRefill = 128,
        RxOnMarChart = 256,
        RxOnMarChartIncludingDeferred = 512,
        CurrentDay = 1024,
        CurrentDayDeferredRx = 2048,
        /// <summary>
        /// 4096 is 2^12, so the next free bit after OrderRenewal (8192) is 16384.
        /// </summary>
        UnselectAll = 4096,

        /// <summary>
        /// Defined for the phone formulary requests
        /// </summary>
        OrderRenewal = 8192
    }
}

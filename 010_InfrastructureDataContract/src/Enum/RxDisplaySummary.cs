/*
 * Flags for which summaries are selected; Dosage | SigSummaryView gives 0x03 and selects both,
 * while None selects neither.
 */
using System;
using Infrastructure.DataContract.Attributes;
using RxDisplaySummaryRes = Infrastructure.DataContract.Resources.Enum.RxDisplaySummary;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(RxDisplaySummaryRes))]
    public enum RxDisplaySummary
    {
        None = 0x00,
        Dosage = 0x01,
        SigSummaryView = 0x02
    }
}

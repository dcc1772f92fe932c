/*
 * Sixteen display bits in four groups of four: creation in bits 0-3, modification in bits 4-7,
 * refill in bits 8-11 and batch refill in bits 12-15. Level n of group g sits at bit g*4+n.
 */
using System;
using Infrastructure.DataContract.Attributes;
using FilterOfInteractionAlertsDisplayFromVigilanceRes = Infrastructure.DataContract.Resources.Enum.FilterOfInteractionAlertsDisplayFromVigilance;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(FilterOfInteractionAlertsDisplayFromVigilanceRes))]
    public enum RxAnalysisDisplayConfiguration
    {
        None = 0x00,
        DisplayOnCreationLevel0 = 0x01,
        DisplayOnCreationLevel1 = 0x02,
        DisplayOnCreationLevel2 = 0x04,
        DisplayOnCreationLevel3 = 0x08,
        DisplayOnModificationLevel0 = 0x10,
        DisplayOnModificationLevel1 = 0x20,
        DisplayOnModificationLevel2 = 0x40,
        DisplayOnModificationLevel3 = 0x80,
        DisplayOnRefillLevel0 = 0x100,
        DisplayOnRefillLevel1 = 0x200,
        /// <summary>
        /// Refill is group 2, so level 2 is bit 2*4+2 = 10, which is 0x400.
        /// </summary>
        DisplayOnRefillLevel2 = 0x400,
        DisplayOnRefillLevel3 = 0x800,
        DisplayOnBatchRefillLevel0 = 0x1000,
        DisplayOnBatchRefillLevel1 = 0x2000,
        DisplayOnBatchRefillLevel2 = 0x4000,
        DisplayOnBatchRefillLevel3 = 0x8000
    }
}

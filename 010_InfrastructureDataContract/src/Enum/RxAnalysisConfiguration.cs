/*
 * Combinable bits choosing the events on which Rx analysis is configured, so 0x01 | 0x04 = 0x05
 * selects creation and refill; labels come from CallRxAnalysisModuleRes.
 */
using System;
using Infrastructure.DataContract.Attributes;
using CallRxAnalysisModuleRes = Infrastructure.DataContract.Resources.Enum.CallRxAnalysisModule;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(CallRxAnalysisModuleRes))]
    public enum RxAnalysisConfiguration
    {
        None = 0x00,
        AnalysisOnCreation = 0x01,
        AnalysisOnModification = 0x02,
        AnalysisOnRefill = 0x04,
        AnalysisOnGroupBatchRefill = 0x08
    }
}

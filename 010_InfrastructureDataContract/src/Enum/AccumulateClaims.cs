/*
 * Combinable claim-accumulation bits from Refill (1) to ElectricityOutageEmergencyModeEnabled
 * (2048), with None at 0. For example, Refill | Creation is 5, and each bit is tested with
 * HasFlag.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.AccumulateClaims))]
    public enum AccumulateClaims
    {
        None = 0,
        Refill = 1,
        Update = 2,
        Creation = 4,
        GroupBatchRefill = 8,
        PostDatedDispense = 16,
        ProfessionalServiceCreation = 32,
        ProfessionalServiceUpdate = 64,
        Disabled = 128,
        READ_ONLY = 256,
        ENABLED = 512,
        DailyEmergencyModeEnabled = 1024,
        ElectricityOutageEmergencyModeEnabled = 2048
    }
}

/*
 * Fill and validation services as bit flags; a pharmacy with RxFillStation and RxVigilance holds 2
 * | 32 = 34, and None is 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.OnDemandServiceWombat))]
    public enum OnDemandServiceWombat
    {
        None = 0,
        PatientConsultation = 1 << 0,
        RxFillStation = 1 << 1,
        CompliancePackFillStation = 1 << 2,
        RxContentContainerValidation = 1 << 3,
        CompliancePackContentContainerValidation = 1 << 4,
        RxVigilance = 1 << 5
    }
}

/*
 * Eligibility grounds numbered 0 to 2, linked through EnumResource to its resource type;
 * AtLeast3RxActives is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;
using System;

namespace Pharmacy.DataContract.Patient.Enum
{
    [EnumResource(typeof(Ressource.Patient.Enum.MedsCheckEligibility))]
    public enum MedsCheckEligibility
    {
        AtLeast3RxActives = 0,
        Ltc = 1,
        Diabetes = 2
    }
}

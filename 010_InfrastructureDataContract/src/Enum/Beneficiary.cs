/*
 * Numbers beneficiary statuses 0–14 without gaps, tied to its resource class. NotInsured is 0
 * while Unknown is 8, so an unset value reads as NotInsured, not Unknown.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Statut de bénéficiaire d'un patient
    /// </summary>
    [EnumResource(typeof(Resources.Enum.Beneficiary))]
    public enum Beneficiary
    {
        NotInsured = 0,
        Insured = 1,
        ChildUnderage = 2,
        ChildOverage = 3,
        TemporaryProofDependent = 4,
        WelfareBeneficiary = 5,
        Cardholder = 6,
        TemporaryProofAdult = 7,
        Unknown = 8,
        Spouse = 9,
        DisabledDependent = 10,
        Individual = 11,
        NoPhnOrNewbornChild = 12,
        Over65Years = 13,
        DependentStudent = 14
    };
}

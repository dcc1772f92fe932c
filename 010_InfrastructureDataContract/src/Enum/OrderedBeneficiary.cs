/*
 * Holds one fixed sequence of beneficiary values in a shared static list, where a value's index
 * gives its position.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.Enum
{
    public static class OrderedBeneficiary
    {
        /// <summary>
        /// Readonly fixes only the reference, so any Add or Remove changes the order everywhere;
        /// for an unlisted value, IndexOf returns -1.
        /// </summary>
        public static readonly List<Beneficiary> OrderedList = new List<Beneficiary> {
            Beneficiary.Individual,
            Beneficiary.Cardholder,
            Beneficiary.Spouse,
            Beneficiary.ChildUnderage,
            Beneficiary.ChildOverage,
            Beneficiary.DependentStudent,
            Beneficiary.DisabledDependent,
            Beneficiary.Unknown,
            Beneficiary.Insured,
            Beneficiary.NotInsured,
            Beneficiary.Over65Years,
            Beneficiary.NoPhnOrNewbornChild,
            Beneficiary.TemporaryProofAdult,
            Beneficiary.WelfareBeneficiary,
            Beneficiary.TemporaryProofDependent
        };
    }
}

/*
 * Reports whether an adjudicator agreement type is one of five Pfss types, using a linear search
 * over a private static array.
 */
using System;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    public static class AdjudicatorAgreementTypeExtensions
    {
        /// <summary>
        /// Returns true only for the values listed in the array below. Any other value gives false,
        /// including a member that is not added there.
        /// </summary>
        public static bool IsPfssAdjudicatorAgreementType(this AdjudicatorAgreementType adjudicatorAgreementType)
        {
            return PfssAdjudicatorAgreementTypes.Contains(adjudicatorAgreementType);
        }

        /// <summary>
        /// Static field initializers run before the method can read the array, so it is filled even
        /// though it is declared after the method.
        /// </summary>
        private static readonly AdjudicatorAgreementType[] PfssAdjudicatorAgreementTypes =
        [
            AdjudicatorAgreementType.PfssAqppVeteransAffairs,
            AdjudicatorAgreementType.PfssAqppNihb,
            AdjudicatorAgreementType.PfssAqppRcmp,
            AdjudicatorAgreementType.PfssAqppNationalDefence,
            AdjudicatorAgreementType.PfssAqppRefugees,
        ];
    }
}

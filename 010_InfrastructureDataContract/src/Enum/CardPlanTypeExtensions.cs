/*
 * Classifies card plan types in two ways: the sign shown next to the plan value, and whether a
 * paper claim is an amount or a percentage.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class CardPlanTypeExtensions
    {
        /// <summary>
        /// Both fixed-amount types share the "$" case. Any other type gets an empty string instead
        /// of a sign.
        /// </summary>
        public static string GetValueSign(this CardPlanType cardPlanType)
        {
            switch (cardPlanType)
            {
                case CardPlanType.PercentagePaidByInsurer:
                    return "%";
                case CardPlanType.FixedAmountPaidByPatient:
                case CardPlanType.FixedAmountPaidByInsurer:
                    return "$";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// These are the same two types that get "$" above, just as the percent check below matches
        /// the "%" type.
        /// </summary>
        public static bool IsPaperClaimCashType(this CardPlanType cardPlanType)
        {
            return cardPlanType == CardPlanType.FixedAmountPaidByInsurer ||
                cardPlanType == CardPlanType.FixedAmountPaidByPatient;
        }

        public static bool IsPaperClaimPercentType(this CardPlanType cardPlanType)
        {
            return cardPlanType == CardPlanType.PercentagePaidByInsurer;
        }
    }
}

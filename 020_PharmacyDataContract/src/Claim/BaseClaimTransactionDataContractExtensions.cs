/*
 * Classifies claim transactions and computes amounts from them. Three checks look for a keyword in
 * the adjudicator type, and the other two helpers build on them or on claim status to decide
 * refusal, leftover cost or a cash amount. Every method reads only its inputs and keeps no state.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Linq;

namespace Pharmacy.DataContract.Claim
{
    public static class BaseClaimTransactionDataContractExtensions
    {
        /// <summary>
        /// The adjudicator type is upper-cased before the search, so "ramq" and "Ramq" match too; a
        /// null transaction or an empty type gives false.
        /// </summary>
        public static bool IsRamqAdjudicator(this BaseClaimTransactionDataContract claimTransaction)
        {
            return claimTransaction != null &&
                   !string.IsNullOrEmpty(claimTransaction.AdjudicatorType) &&
                   claimTransaction.AdjudicatorType.ToUpper().Contains("RAMQ");
        }

        /// <summary>
        /// Uses the same case-insensitive search as IsRamqAdjudicator, with "CASH" as the keyword.
        /// </summary>
        public static bool IsCashTransaction(this BaseClaimTransactionDataContract claimTransaction)
        {
            return claimTransaction != null &&
                   !string.IsNullOrEmpty(claimTransaction.AdjudicatorType) &&
                   claimTransaction.AdjudicatorType.ToUpper().Contains("CASH");
        }
        
        public static bool IsPaperClaimAdjudicator(this BaseClaimTransactionDataContract claimTransaction)
        {
            return claimTransaction != null &&
                   !string.IsNullOrEmpty(claimTransaction.AdjudicatorType) &&
                   claimTransaction.AdjudicatorType.ToUpper().Contains("PAPER");
        }

        /// <summary>
        /// Returns true only when no transaction is Paid and at least one is NotClaim. For example,
        /// [NotClaim, any other unpaid status] gives true, a lone unpaid non-NotClaim status gives
        /// false, and any Paid entry gives false.
        /// </summary>
        public static bool AllClaimRefused(this BaseClaimTransactionDataContract[] claimTransactions, Pharmacy.DataContract.Prescription.Enum.TransferType transferType)
        {
            // La réclamation ne doit pas être récupérée comme refusé dans le cas d'une ordonnance de transfert OUT
            // parce qu'il n'y a pas de réclamation sur ces ordonnances.
            if (transferType == TransferType.Out)
                return false;

            // A null or empty array counts as not refused.
            if (claimTransactions != null && claimTransactions.Any())
            {
                var claimRefused = claimTransactions.All(i => i.ClaimStatus != ClaimStatus.Paid);
                if (claimRefused)
                {
                    claimRefused = claimTransactions.Any(i => i.ClaimStatus == ClaimStatus.NotClaim);
                }
                return claimRefused;
            }
            return false;
        }

        /// <summary>
        /// Takes the Paid claim with the highest ClaimSequence and reports whether part of
        /// totalCost is still uncovered after it. A null array or no Paid claim gives false.
        /// </summary>
        public static bool IsNotCoveredAmount(this BaseClaimTransactionDataContract[] claimTransactions, decimal totalCost)
        {
            if (claimTransactions == null)
                return false;
            var coverageClaim = claimTransactions.Where(ct => ct.ClaimStatus == ClaimStatus.Paid).OrderByDescending(ct => ct.ClaimSequence).FirstOrDefault();
            // Paper adjudicators never count. Null amounts count as 0. For example, totalCost 50,
            // PlanPays 30 and Copay 10 leave 10 > 0, so the result is true.
            return coverageClaim != null && !coverageClaim.IsPaperClaimAdjudicator() && (totalCost - coverageClaim.PreviouslyPaid.GetValueOrDefault() - coverageClaim.PlanPays.GetValueOrDefault() - coverageClaim.DeductibleToCollect.GetValueOrDefault() - coverageClaim.CoInsuranceToCollect.GetValueOrDefault() - coverageClaim.CopayToCollect.GetValueOrDefault()) > 0;
        }

        /// <summary>
        /// Returns null unless the status is NotCovered. Otherwise the amount is DrugCost +
        /// ProfessionalFee − PreviouslyPaid, floored at zero, with nulls as 0: 20 + 5 − 30 = −5
        /// gives 0.
        /// </summary>
        public static decimal? CashTransactionAmount(this BaseClaimTransactionDataContract cashTransaction)
        {
            if (cashTransaction == null || cashTransaction.ClaimStatus != ClaimStatus.NotCovered)
                return null;

            return Math.Max(0m, cashTransaction.DrugCost.GetValueOrDefault() + cashTransaction.ProfessionalFee.GetValueOrDefault() - cashTransaction.PreviouslyPaid.GetValueOrDefault());
        }
    }
}

/*
 * Builds the rows of the third-party claim waive-and-discount screen, with one view model for each
 * claim transaction that is not reversed. ShowClaimingWaive finds the first accepted claim and
 * decides whether waiving is shown and enabled for it. It also builds a header shared by all rows,
 * then calls GetPrescriptionClaimingWaiveItemViewModel for each claim. That method copies the
 * request's discount settings and any earlier waive response into the row. It builds the card
 * label from GetWaiveAndDiscountContext, the insurance card read through the data handler, and the
 * claim status.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Helpers
{
    public class WaiveAndDiscountHelper : IWaiveAndDiscountHelper
    {
        /// <summary>
        /// isLastClaimExpected here is the per-claim flag passed by ShowClaimingWaive. On its own
        /// it controls patient-pays visibility, and together with DisplayDiscount it controls
        /// total-discount visibility. The checkboxes and the total waived need both display and
        /// enable.
        /// </summary>
        public PrescriptionClaimingWaiveItemViewModel GetPrescriptionClaimingWaiveItemViewModel(IInsuranceDataHandler insuranceDataHandler, WaiveClaimRequestDataContract waiveClaimRequest, BaseClaimTransactionDataContract claimTransaction, decimal totalCost, bool isFirstAcceptedClaim, bool displayWaiving, bool enableWaiving, bool isLastClaimExpected, string headerDetails)
        {
            PrescriptionClaimingWaiveItemViewModel claimingWaiveViewModel = new PrescriptionClaimingWaiveItemViewModel()
            {
                ClaimTransaction = claimTransaction,
                PatientDiscountType = waiveClaimRequest.PatientDiscountType,
                PatientDiscount = waiveClaimRequest.PatientDiscount,
                TotalCost = totalCost,
                IsFirstAcceptedClaim = isFirstAcceptedClaim,
                IsWaivedCheckBoxesVisible = displayWaiving,
                IsWaivedCheckBoxesEnable = displayWaiving && enableWaiving,
                IsTotalsVisible = displayWaiving || isLastClaimExpected,
                IsTotalWaivedVisible = displayWaiving && enableWaiving,
                IsTotalDiscountVisible = waiveClaimRequest.DisplayDiscount && isLastClaimExpected,
                IsPatientPaysVisible = isLastClaimExpected,
                HeaderDetails = headerDetails,
                IsWaivingEnabled = enableWaiving,
            };

            // The label is built only when the claim's coverage has a card: the context text, then
            // " - " and the card name if the card is found, then " - " and the localized claim
            // status unless a paper adjudicator handles the claim.
            if (claimTransaction.CoverageStatus != null && claimTransaction.CoverageStatus.Card != null)
            {
                claimingWaiveViewModel.CardName = this.GetWaiveAndDiscountContext(waiveClaimRequest, isLastClaimExpected);

                CardDataContract insCard = insuranceDataHandler.ReadInsuranceCard(new DataContractBase() { UniqueId = claimTransaction.CoverageStatus.Card.UniqueId });
                claimingWaiveViewModel.CardName += insCard != null ? string.Format(" - {0}", insCard.Name.Current) : string.Empty;

                if (!claimTransaction.IsPaperClaimAdjudicator())
                {
                    claimingWaiveViewModel.CardName += string.Format(" - {0}", EnumHelper<ClaimStatus>.GetLocalizedText(claimTransaction.ClaimStatus, Thread.CurrentThread.CurrentUICulture));
                }
            }

            // Pre-fills the discount and the waived flags from an existing response; without one
            // they keep their defaults.
            if (waiveClaimRequest.WaiveClaimResponseDataContract != null)
            {
                claimingWaiveViewModel.TotalDiscount = waiveClaimRequest.WaiveClaimResponseDataContract.Discount;
                claimingWaiveViewModel.IsDrugCostWaived = waiveClaimRequest.WaiveClaimResponseDataContract.IsDrugCostWaived;
                claimingWaiveViewModel.IsCostUpchargeWaived = waiveClaimRequest.WaiveClaimResponseDataContract.IsCostUpchargeWaived;
                claimingWaiveViewModel.IsProfessionalFeeWaived = waiveClaimRequest.WaiveClaimResponseDataContract.IsProfessionalFeeWaived;
                claimingWaiveViewModel.IsCompoundChargeWaived = waiveClaimRequest.WaiveClaimResponseDataContract.IsCompoundChargeWaived;
                claimingWaiveViewModel.IsSpecialServicesFeeWaived = waiveClaimRequest.WaiveClaimResponseDataContract.IsSpecialServicesFeeWaived;
            }

            return claimingWaiveViewModel;
        }

        public void ShowClaimingWaive(WaiveClaimRequestDataContract waiveClaimRequest, IInsuranceDataHandler insuranceDataHandler, WorkflowType workflowType, string[] tags, out ObservableCollection<PrescriptionClaimingWaiveItemViewModel> claimingWaives)
        {
            claimingWaives = new ObservableCollection<PrescriptionClaimingWaiveItemViewModel>();

            // Reversed claims get no row and are not counted in the checks below.
            List<BaseClaimTransactionDataContract> claimTransactions = (from ct in waiveClaimRequest.ClaimTransactions where ct.ClaimStatus != ClaimStatus.Reversed select ct).ToList<BaseClaimTransactionDataContract>();
            bool isFirstAcceptedClaimFound = false;

            // True when no accepted claim has a sequence below the number of kept claims. For
            // example, with three claims, an accepted claim with sequence 1 or 2 makes it false,
            // while one with sequence 3 does not.
            bool isLastClaimExpected = !claimTransactions.Exists(ct => ct.ClaimStatus == ClaimStatus.Accepted && ct.ClaimSequence < claimTransactions.Count);
            // Compares the claims kept after dropping reversals with the number expected.
            bool allPossibleClaimsHaveBeenSent = claimTransactions.Count == waiveClaimRequest.NbrOfClaimExpected;

            string headerDetails = Global.ThirdParty;
            if (workflowType.IsRefillPrescriptionWorkflow() || workflowType == WorkflowType.PharmacyRefillRenewalRequestWorkflow)
            {
                // Rx details are appended only when exactly five tags are given.
                if (tags != null && tags.Length == 5)
                {
                    headerDetails += string.Format(" - Rx {0}, {1} {2} {3} {4}", tags[0], tags[1], tags[2], tags[3], tags[4]);
                }
            }

            foreach (BaseClaimTransactionDataContract claimTransaction in claimTransactions)
            {
                // A claim whose sequence equals the expected count is treated as the last one for
                // that row's totals.
                bool isLastClaim = claimTransaction.ClaimSequence == waiveClaimRequest.NbrOfClaimExpected;
                bool isFirstAcceptedClaim = false;
                bool displayWaiving = false;
                bool enableWaiving = false;

                // Only the first accepted claim in list order can show waiving. It is enabled when
                // no accepted claim has an earlier sequence, or when more claims may still be
                // sent.
                if (!isFirstAcceptedClaimFound && claimTransaction.ClaimStatus == ClaimStatus.Accepted)
                {
                    isFirstAcceptedClaim = true;
                    displayWaiving = true;
                    enableWaiving = isLastClaimExpected || !allPossibleClaimsHaveBeenSent;
                    isFirstAcceptedClaimFound = true;
                }

                // Hiding applies after the enable decision, so a hidden row can still carry
                // enableWaiving; the view model combines both flags with AND for the checkboxes.
                displayWaiving = displayWaiving && waiveClaimRequest.AbilityToWaive != AbilityToWaive.Hide && !waiveClaimRequest.ShowDiscountOnly;

                claimingWaives.Add(GetPrescriptionClaimingWaiveItemViewModel(insuranceDataHandler, waiveClaimRequest, claimTransaction, waiveClaimRequest.TotalCost, isFirstAcceptedClaim, displayWaiving, enableWaiving, isLastClaim, headerDetails));
            }
        }

        /// <summary>
        /// The checks run in order: discount-only requests, then a second discount popup on the
        /// last claim, then a single waivable claim with a discount, and otherwise the general
        /// claiming message.
        /// </summary>
        private string GetWaiveAndDiscountContext(WaiveClaimRequestDataContract request, bool isLastClaimExpected)
        {
            if (request.ShowDiscountOnly)
            {
                return EnumHelper<NotificationIdentifier>.GetLocalizedText(NotificationIdentifier.WaiveAndDiscountDiscountMessageOnly);
            }

            if (request.DisplaySecondPopupForDiscount && isLastClaimExpected)
            {
                return EnumHelper<NotificationIdentifier>.GetLocalizedText(NotificationIdentifier.WaiveAndDiscountDiscountMessageOnly);
            }

            if (request.NbrOfClaimExpected == 1 && request.AbilityToWaive != AbilityToWaive.Hide && request.DisplayDiscount)
            {
                return EnumHelper<NotificationIdentifier>.GetLocalizedText(NotificationIdentifier.WaiveAndDiscountOneClaimMessage);
            }

            return EnumHelper<NotificationIdentifier>.GetLocalizedText(NotificationIdentifier.WaiveAndDiscountClaimingMessage);
        }
    }
}

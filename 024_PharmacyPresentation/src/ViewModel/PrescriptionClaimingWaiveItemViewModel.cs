/*
 * Drives the waive-and-discount panel for one claim transaction. It works out how much of each
 * charge is still unpaid (cost minus paid), sums claimed, accepted, remaining and waived amounts,
 * and derives a subtotal, a suggested patient discount and the amount the patient pays. Ticking a
 * waive checkbox copies that charge's remaining amount into the shared ClaimTransaction, then
 * recomputes the discount before raising notifications for the dependent totals. TotalCost and the
 * visibility flags are plain settable properties, so they must be set before the derived totals
 * are read.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using PrescriptionClaimingWaiveItemViewModelResoures = Pharmacy.Presentation.ViewModel.Resources.PrescriptionClaimingWaiveItemViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Most totals are computed on every read from ClaimTransaction and TotalCost. Only the five
    /// waive flags and the discount are stored here.
    /// </summary>
    public class PrescriptionClaimingWaiveItemViewModel : NotificationObject
    {
        #region Field
        /// <summary>
        /// Starts as an empty instance so the Remaining, Waived and visibility getters can be read
        /// before a real transaction is assigned.
        /// </summary>
        private BaseClaimTransactionDataContract _claimTransaction = new BaseClaimTransactionDataContract();

        /// <summary>
        /// Backing state for the five waive checkboxes. The amount each one waives is stored in
        /// ClaimTransaction, not here.
        /// </summary>
        private bool _isDrugCostWaived;
        private bool _isCostUpchargeWaived;
        private bool _isProfessionalFeeWaived;
        private bool _isCompoundChargeWaived;
        private bool _isSpecialServicesFeeWaived;
        /// <summary>
        /// A null value means no discount: PatientPays reads it through GetValueOrDefault, so null
        /// counts as zero.
        /// </summary>
        private decimal? _totalDiscount;
        #endregion

        #region Properties
        /// <summary>
        /// The setter raises no change notification, so bound totals stay stale after the
        /// transaction is replaced until some other property raises them.
        /// </summary>
        public BaseClaimTransactionDataContract ClaimTransaction
        {
            get { return _claimTransaction; }
            set { _claimTransaction = value; }
        }

        public string CardName { get; set; }

        public string HeaderDetails { get; set; }

        /// <summary>
        /// Example: cost 50 and paid 30 give 20. Cost 50 with paid null gives 50, because an unpaid
        /// charge is still fully remaining. A null cost gives null.
        /// </summary>
        private decimal? GetRemaining(decimal? cost, decimal? paid)
        {
            return cost != null && paid != null  ? cost - paid : cost;
        }

        public decimal? DrugCostRemaining { get { return GetRemaining(ClaimTransaction.DrugCost, ClaimTransaction.DrugCostPaid);} }
        public decimal? CostUpchargeRemaining { get { return GetRemaining(ClaimTransaction.CostUpcharge, ClaimTransaction.CostUpchargePaid);} }
        public decimal? ProfessionalFeeRemaining { get { return GetRemaining(ClaimTransaction.ProfessionalFee, ClaimTransaction.ProfessionalFeePaid);} }
        public decimal? CompoundChargeRemaining { get { return GetRemaining(ClaimTransaction.CompoundCharge, ClaimTransaction.CompoundChargePaid);} }
        public decimal? SpecialServicesFeeRemaining { get { return GetRemaining(ClaimTransaction.SpecialServicesFee, ClaimTransaction.SpecialServiceFeePaid);} }

        public bool IsDrugCostWaived
        {
            get { return _isDrugCostWaived; }
            set
            {
                _isDrugCostWaived = value;
                // The waived amount is a snapshot of the remaining amount at the moment of
                // ticking. Unticking writes null, which TotalWaived counts as zero. This write has
                // to come first, because the SubTotal read by the discount steps below includes
                // TotalWaived.
                ClaimTransaction.DrugCostWaived = value ? DrugCostRemaining : null;

                RaisePropertyChanged(() => TotalWaived);
                // The suggested discount is applied first and then clamped, so a percentage or
                // fixed suggestion can never exceed the new, smaller SubTotal.
                ApplySuggestedDiscount();
                AdjustTotalDiscount();

                RaisePropertyChanged(()=> PatientPays);
                RaisePropertyChanged(()=> SubTotal);
            }
        }

        public bool IsCostUpchargeWaived
        {
            get { return _isCostUpchargeWaived; }
            set
            {
                _isCostUpchargeWaived = value;
                ClaimTransaction.CostUpchargeWaived = value ? CostUpchargeRemaining : null;

                RaisePropertyChanged(() => TotalWaived);
                ApplySuggestedDiscount();
                AdjustTotalDiscount();

                RaisePropertyChanged(()=> PatientPays);
                RaisePropertyChanged(()=> SubTotal);
            }
        }

        public bool IsProfessionalFeeWaived
        {
            get { return _isProfessionalFeeWaived; }
            set
            {
                _isProfessionalFeeWaived = value;
                ClaimTransaction.ProfessionalFeeWaived = value ? ProfessionalFeeRemaining : null;

                RaisePropertyChanged(() => TotalWaived);
                ApplySuggestedDiscount();
                AdjustTotalDiscount();

                RaisePropertyChanged(()=> PatientPays);
                RaisePropertyChanged(()=> SubTotal);
            }
        }

        public bool IsCompoundChargeWaived
        {
            get { return _isCompoundChargeWaived; }
            set
            {
                _isCompoundChargeWaived = value;
                ClaimTransaction.CompoundChargeWaived = value ? CompoundChargeRemaining : null;

                RaisePropertyChanged(() => TotalWaived);
                ApplySuggestedDiscount();
                AdjustTotalDiscount();

                RaisePropertyChanged(()=> PatientPays);
                RaisePropertyChanged(()=> SubTotal);
            }
        }

        public bool IsSpecialServicesFeeWaived
        {
            get { return _isSpecialServicesFeeWaived; }
            set
            {
                _isSpecialServicesFeeWaived = value;
                ClaimTransaction.SpecialServiceFeeWaived = value ? SpecialServicesFeeRemaining : null;

                RaisePropertyChanged(() => TotalWaived);
                ApplySuggestedDiscount();
                AdjustTotalDiscount();

                RaisePropertyChanged(()=> PatientPays);
                RaisePropertyChanged(()=> SubTotal);
            }
        }

        public decimal TotalClaimed
        {
            get
            {
                if (ClaimTransaction == null)
                    return decimal.Zero;
                // Convert.ToDecimal turns a null nullable into 0, so a missing charge adds nothing
                // to the sum.
                var claimed = Convert.ToDecimal(ClaimTransaction.DrugCost) +
                    Convert.ToDecimal(ClaimTransaction.CostUpcharge) +
                    Convert.ToDecimal(ClaimTransaction.ProfessionalFee) +
                    Convert.ToDecimal(ClaimTransaction.CompoundCharge) +
                    Convert.ToDecimal(ClaimTransaction.SpecialServicesFee);
                // When PriceHelper.IsOneCentDifference returns true for the sum and TotalCost,
                // TotalCost is shown instead, so per-charge rounding does not leave a stray cent
                // in the total.
                if(PriceHelper.IsOneCentDifference(claimed, TotalCost))
                    return TotalCost;
                return claimed;
            }
        }

        public decimal TotalAccepted
        {
            get
            {
                if (ClaimTransaction == null)
                    return decimal.Zero;
                return Convert.ToDecimal(ClaimTransaction.DrugCostPaid) +
                    Convert.ToDecimal(ClaimTransaction.CostUpchargePaid) +
                    Convert.ToDecimal(ClaimTransaction.ProfessionalFeePaid) +
                    Convert.ToDecimal(ClaimTransaction.CompoundChargePaid) +
                    Convert.ToDecimal(ClaimTransaction.SpecialServiceFeePaid);
            }
        }

        public decimal TotalDifference
        {
            get
            {
                // A charge with a null remaining amount (null cost) counts as zero. The result
                // snaps to TotalCost in the same one-cent case as TotalClaimed.
                var difference = DrugCostRemaining.GetValueOrDefault() +
                    CostUpchargeRemaining.GetValueOrDefault() +
                    ProfessionalFeeRemaining.GetValueOrDefault() +
                    CompoundChargeRemaining.GetValueOrDefault() +
                    SpecialServicesFeeRemaining.GetValueOrDefault();
                if(PriceHelper.IsOneCentDifference(difference, TotalCost))
                    return TotalCost;
                return difference;
            }
        }

        /// <summary>
        /// Supplied from outside. It is the starting point of SubTotal and the reference for the
        /// one-cent snapping.
        /// </summary>
        public decimal TotalCost { get; set; }

        public decimal SubTotal
        {
            get
            {
                // Example: TotalCost 100, PreviouslyPaid 20, PlanPays 30 and TotalWaived 10 give
                // 40 once the checkboxes are enabled, and 50 before. The result can go below zero.
                return TotalCost
                    - (ClaimTransaction.PreviouslyPaid ?? decimal.Zero) // Don't include already accepted claim in the total
                    - (ClaimTransaction.PlanPays ?? decimal.Zero) // Don't include previously accepted regards to the plan
                    - (IsWaivedCheckBoxesEnable? TotalWaived : decimal.Zero); // Don't include waiveds before user click on 'Adjust Payment' button
            }
        }

        public decimal TotalWaived
        {
            get
            {
                return (ClaimTransaction.DrugCostWaived ?? decimal.Zero)+
                    (ClaimTransaction.CostUpchargeWaived ?? decimal.Zero)+
                    (ClaimTransaction.ProfessionalFeeWaived ?? decimal.Zero)+
                    (ClaimTransaction.CompoundChargeWaived ?? decimal.Zero)+
                    (ClaimTransaction.SpecialServiceFeeWaived ?? decimal.Zero);
            }
        }

        public decimal? TotalDiscount
        {
            get
            {
                return _totalDiscount;
            }
            set
            {
                // Clearing the field (null) falls back to the suggested discount, which may itself
                // be null. The clamp then keeps the value within SubTotal.
                _totalDiscount = value ?? SuggestedDiscount; //this property will be used as two-way so any change will handle by some scenario
                AdjustTotalDiscount();
                RaisePropertyChanged(() => PatientPays);
            }
        }

        private void AdjustTotalDiscount()
        {
            // A null discount fails this comparison and is left unchanged. Example: SubTotal 40
            // and discount 45 become 40. A SubTotal of -5 gives 0, so the discount is never
            // negative after clamping. TotalDiscount is only re-raised when a clamp happens.
            if (_totalDiscount > SubTotal)
            {
                _totalDiscount = SubTotal;
                if(_totalDiscount < 0)
                    _totalDiscount = 0;
                RaisePropertyChanged(() => TotalDiscount);
            }
        }

        private void ApplySuggestedDiscount()
        {
            // When waiving is disabled, the user's own discount is kept. Notifications still fire,
            // because the suggestion text depends on SubTotal, which the waive setters have just
            // changed.
            if(IsWaivingEnabled)
                _totalDiscount = SuggestedDiscount;
            RaisePropertyChanged(()=> TotalDiscount);
            RaisePropertyChanged(()=> PatientSuggestedDiscount);
        }

        public DiscountType? PatientDiscountType { get; set; }
        public decimal? PatientDiscount { get; set; }

        private decimal? SuggestedDiscount
        {
            get
            {
                const int PERCENTAGE_AS_PERCENT = 100;
                // No suggestion is made while the discount field is hidden or the patient's
                // discount settings are incomplete.
                if (PatientDiscountType == null || PatientDiscount == null || !IsTotalDiscountVisible)
                    return default(decimal?);
                switch (PatientDiscountType)
                {
                    case DiscountType.Amount:
                        // A fixed amount is returned whatever the SubTotal is. Capping it to
                        // SubTotal is left to AdjustTotalDiscount.
                        return PatientDiscount;
                    case DiscountType.Percentage:
                        // Example: SubTotal 40 at 15 gives 40 × 15 / 100 = 6.00. Math.Round with
                        // two places rounds midpoints to even, so 12.345 becomes 12.34.
                        var discount = SubTotal*PatientDiscount;
                        var result = discount / PERCENTAGE_AS_PERCENT;
                        if (result == null)
                            return null;
                        return Math.Round(result.Value, 2);
                }
                return null;
            }
        }

        public string PatientSuggestedDiscount
        {
            get
            {
                // A null result is returned under the same conditions that make SuggestedDiscount
                // null, so the view can show nothing.
                if (PatientDiscountType == null || PatientDiscount == null || SuggestedDiscount == null ||
                    !IsTotalDiscountVisible)
                    return null;
                new DecimalCultureConverter();

                switch (PatientDiscountType)
                {
                    case DiscountType.Amount:
                        // The amount form shows only the suggested value. The percentage form
                        // below shows both the rate and the computed amount.
                        return string.Format(PrescriptionClaimingWaiveItemViewModelResoures.SuggestedDiscountAsAmountText,
                                                SuggestedDiscount.ToTwoDigits());
                    case DiscountType.Percentage:
                        return string.Format(PrescriptionClaimingWaiveItemViewModelResoures.SuggestedDiscountAsPercentageText,
                                                PatientDiscount.ToMaximumOfTwoDigits(), SuggestedDiscount.ToTwoDigits());
                }
                return null;
            }
        }

        public bool IsPatientSuggestedDiscountVisible
        {
            // Unlike PatientSuggestedDiscount, this ignores whether a suggestion could actually be
            // computed. It checks only that the patient has a discount type and value.
            get { return IsTotalDiscountVisible && PatientDiscountType != null && PatientDiscount != null; }
        }

        public decimal PatientPays
        {
            get
            {
                // Example: SubTotal 40 minus discount 6 gives 34. A negative SubTotal, or a
                // discount larger than it, floors the result at 0.
                var payment = SubTotal - TotalDiscount.GetValueOrDefault();
                if (payment < 0)
                    payment = 0;
                return payment;
            }
        }

        /// <summary>
        /// Controls whether SubTotal subtracts TotalWaived, and therefore whether waivers reduce
        /// the suggested discount and PatientPays.
        /// </summary>
        public bool IsWaivedCheckBoxesEnable { get; set; }

        public bool IsWaivedCheckBoxesVisible { get; set; }

        public bool IsFirstAcceptedClaim { get; set; }

        public bool IsTotalsVisible { get; set; }

        public bool IsTotalWaivedVisible { get; set; }

        public bool IsTotalDiscountVisible { get; set; }

        public bool IsPatientPaysVisible { get; set; }

        public bool IsDrugCostWaivedVisible
        {
            // The paid check hides charges with no payment recorded, whose remaining amount would
            // equal the full cost. Example: cost 50 and paid 50 leave 0 remaining, so the checkbox
            // is hidden because there is nothing left to waive.
            get { return IsWaivedCheckBoxesVisible && DrugCostRemaining != null &&
                    ClaimTransaction.DrugCostPaid != null && DrugCostRemaining.Value != decimal.Zero; }
        }

        public bool IsCostUpchargeWaivedVisible
        {
            get { return IsWaivedCheckBoxesVisible && CostUpchargeRemaining != null &&
                    ClaimTransaction.CostUpchargePaid != null && CostUpchargeRemaining.Value != decimal.Zero; }
        }

        public bool IsProfessionalFeeWaivedVisible
        {
            get { return IsWaivedCheckBoxesVisible && ProfessionalFeeRemaining != null &&
                    ClaimTransaction.ProfessionalFeePaid != null && ProfessionalFeeRemaining.Value != decimal.Zero; }
        }

        public bool IsCompoundChargeWaivedVisible
        {
            get { return IsWaivedCheckBoxesVisible && CompoundChargeRemaining != null &&
                    ClaimTransaction.CompoundChargePaid != null && CompoundChargeRemaining.Value != decimal.Zero; }
        }

        public bool IsSpecialServicesFeeWaivedVisible
        {
            get { return IsWaivedCheckBoxesVisible && SpecialServicesFeeRemaining != null &&
                    ClaimTransaction.SpecialServiceFeePaid != null && SpecialServicesFeeRemaining.Value != decimal.Zero; }
        }

        /// <summary>
        /// A null PreviouslyPaid makes the lifted comparison false, so only a positive earlier
        /// payment counts.
        /// </summary>
        public bool IsAfterAcceptedClaim { get { return ClaimTransaction != null && ClaimTransaction.PreviouslyPaid > decimal.Zero; } }

        /// <summary>
        /// Read by ApplySuggestedDiscount: when true, each waive toggle overwrites the discount
        /// with the fresh suggestion.
        /// </summary>
        public bool IsWaivingEnabled { get; set; }

        public ObservableConcurrentCollection<string> DirtyProperties { get; private set; }
        #endregion
    }
}

/*
 * Edits the next-refill part of a pre-authorized refill, with every quantity and flag read from
 * and written to the shared info item rather than kept in this view model. Construction stores the
 * refill contract and runs CalcNewRefillSpecs for the given date. That call gets the next
 * quantity, next days supply and the two follow-on values from the info item. Changing
 * NextQuantity or IsNextQuantityFilled runs the calculation again with the last stored date.
 * ToPreAuthorizedRefillDetail and ToNewRefill turn the current state into the contracts that are
 * saved.
 */
using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.ViewModel
{
    public class PreAuthorizedRefillEditorDetailNextRefillViewModel : PreAuthorizedRefillEditorDetailBaseViewModel
    {
        /// <summary>
        /// Refill contract passed back to the info item on each recalculation.
        /// </summary>
        private PreAuthorizedRefillDataContract _preAuthorizedRefill;
        /// <summary>
        /// Date of the last CalcNewRefillSpecs call, reused when a property change triggers a
        /// recalculation.
        /// </summary>
        private DateTime _refillDate;
        /// <summary>
        /// Next quantity and days supply for the refill after the new one, as of the last
        /// recalculation; used only by ToNewRefill.
        /// </summary>
        private decimal _newRefillNextQuantity;
        private short _newRefillNextDaysSupply;

        public PreAuthorizedRefillEditorDetailNextRefillViewModel(PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem, PreAuthorizedRefillDataContract preAuthorizedRefill, DateTime refillDate, bool otherRxFromProfile)
            : base(typeof(PreAuthorizedRefillEditorDetailNextRefillViewModel).Name, preAuthorizedRefillInfoItem,otherRxFromProfile)
        {
            _preAuthorizedRefill = preAuthorizedRefill;
            // Runs before ToggleIsNextQuantityFilledCommand is assigned, so change notifications
            // raised here see that command still null.
            CalcNewRefillSpecs(refillDate);
            ToggleIsNextQuantityFilledCommand = new DelegateCommand(ToggleIsNextQuantityFilledCommandExecute);
        }

        public override void RaisePropertiesChanged()
        {
            base.RaisePropertiesChanged();

            RaisePropertyChanged(() => NextDaysSupply);
            RaisePropertyChanged(() => NextQuantity);
            RaisePropertyChanged(() => NextQuantityAlert);
            RaisePropertyChanged(() => IsItemAdded);
            RaisePropertyChanged(() => QtyLocked);
            RaisePropertyChanged(() => NextIncluded);
            RaisePropertyChanged(() => NextAdded);
            RaisePropertyChanged(() => IsNextQuantityFilled);
            RaisePropertyChanged(() => ToggleIsNextQuantityFilledToolTip);
        }

        public override PreAuthorizedRefillDetailDataContract ToPreAuthorizedRefillDetail()
        {
            var preAuthorizedRefillDetail = base.ToPreAuthorizedRefillDetail();

            preAuthorizedRefillDetail.NextIncluded = NextIncluded;
            preAuthorizedRefillDetail.NextAdded = NextAdded;
            // The next-fill quantity and days supply are only sent while the quantity is marked
            // filled; otherwise both are null.
            preAuthorizedRefillDetail.NextQtyFilled = IsNextQuantityFilled ? (decimal?)NextQuantity : null;
            preAuthorizedRefillDetail.NextDaysSupply = IsNextQuantityFilled ? (short?)Math.Truncate(NextDaysSupply) : null;

            // When the next refill was added, its days supply also replaces the detail's
            // DaysSupply, truncated, so 30.9 becomes 30.
            if (NextAdded)
                preAuthorizedRefillDetail.DaysSupply = (short)Math.Truncate(NextDaysSupply);

            return preAuthorizedRefillDetail;
        }

        public PreAuthorizedRefillNewRefillDataContract ToNewRefill(DateTime? refillDate)
        {
            // Returns null if the info item, its prescription service or that service's
            // PrescriptionSpecific is null.
            if (_preAuthorizedRefillInfoItem?.PrescriptionService?.PrescriptionSpecific == null)
                return null;

            // RefillQuantity and RefillDaysSupply come from the current next values, while
            // NextQuantity and NextDaysSupply come from the cached follow-on values.
            return new PreAuthorizedRefillNewRefillDataContract()
            {
                RefillDate = refillDate,
                PrescriptionIdentifer = _preAuthorizedRefillInfoItem.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier,
                RxNumber = _preAuthorizedRefillInfoItem.PrescriptionService.RxNumber(),
                RefillQuantity = this.NextQuantity,
                RefillDaysSupply = (short)this.NextDaysSupply,
                NextQuantity = _newRefillNextQuantity,
                NextDaysSupply = _newRefillNextDaysSupply
            };
        }

        #region properties

        public decimal NextDaysSupply
        {
            get { return _preAuthorizedRefillInfoItem.NextDaysSupply; }
            set
            {
                // The fraction is dropped, so 14.6 is stored as 14. The decimal-to-short cast
                // throws OverflowException outside the short range.
                _preAuthorizedRefillInfoItem.NextDaysSupply = (short)Math.Truncate(value);
                RaisePropertiesChanged();
            }
        }

        public bool QtyLocked
        {
            get { return _preAuthorizedRefillInfoItem.QtyLocked; }
        }

        public decimal NextQuantity
        {
            get { return _preAuthorizedRefillInfoItem.NextQuantity; }
            set
            {
                // The equality check ends the loop this setter forms with CalcNewRefillSpecs,
                // which assigns NextQuantity back. The recursion stops once a recalculation
                // returns the same quantity.
                if (NextQuantity != value)
                {
                    _preAuthorizedRefillInfoItem.NextQuantity = value;
                    RaisePropertiesChanged();
                    CalcNewRefillSpecs(_refillDate);
                }
            }
        }

        public string NextQuantityAlert
        {
            get
            {
                // Warns only on a positive fractional part: 2.5 gives 0.5 and raises the warning,
                // while 3.0 and -2.5 (-0.5) do not.
                if ((NextQuantity - Math.Truncate(NextQuantity)) > 0M)
                    return Pharmacy.Presentation.ViewModel.Resources.PreAuthorizedRefillInfoItemDataContract.WarningFractionnedQty;
                return null;
            }
        }

        public bool IsItemAdded
        {
            get { return _preAuthorizedRefillInfoItem.NextAdded; }
        }

        public bool NextIncluded
        {
            get { return _preAuthorizedRefillInfoItem.NextIncluded; }
            set
            {
                _preAuthorizedRefillInfoItem.NextIncluded = value;
                RaisePropertiesChanged();
            }
        }

        public bool NextAdded
        {
            get { return _preAuthorizedRefillInfoItem.NextAdded; }
            set
            {
                _preAuthorizedRefillInfoItem.NextAdded = value;
                RaisePropertiesChanged();
            }

        }

        public bool IsNextQuantityFilled
        {
            get { return _preAuthorizedRefillInfoItem.IsNextQuantityFilled; }
            set
            {
                _preAuthorizedRefillInfoItem.IsNextQuantityFilled = value;
                // Only these two notifications are raised here. Any other change is raised by the
                // NextQuantity and NextDaysSupply setters during the recalculation below.
                RaisePropertyChanged(() => IsNextQuantityFilled);
                RaisePropertyChanged(() => ToggleIsNextQuantityFilledToolTip);
                CalcNewRefillSpecs(_refillDate);
            }
        }

        public string ToggleIsNextQuantityFilledToolTip
        {
            get { return IsNextQuantityFilled ? Resources.PreAuthorizedRefillEditorDetailNextRefillViewModel.UnlockNextQuantityToolTip : Resources.PreAuthorizedRefillEditorDetailNextRefillViewModel.LockNextQuantityToolTip; }
        }

        public DelegateCommand ToggleIsNextQuantityFilledCommand { get; private set; }
        void ToggleIsNextQuantityFilledCommandExecute()
        {
            IsNextQuantityFilled = !IsNextQuantityFilled;
        }

        public void CalcNewRefillSpecs(DateTime refillDate)
        {
            // The date is stored before the calculation, so a recalculation re-entered from the
            // NextQuantity setter uses this same date.
            _refillDate = refillDate;
            _preAuthorizedRefillInfoItem.CalcNewRefillSpecs(_preAuthorizedRefill, _refillDate
                , out decimal nextQuantity, out short nextDaysSupply
                , out decimal newRefillNextQuantity, out short newRefillNextDaysSupply);
            NextQuantity = nextQuantity;
            NextDaysSupply = nextDaysSupply;
            // These fields are assigned after the setters above, so values left by a nested
            // recalculation are replaced by this call's results.
            _newRefillNextQuantity = newRefillNextQuantity;
            _newRefillNextDaysSupply = newRefillNextDaysSupply;
        }
        #endregion
    }
}

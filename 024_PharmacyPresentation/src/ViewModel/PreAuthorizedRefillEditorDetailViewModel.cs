/*
 * Edits the current refill line of a pre-authorized refill through the shared info item. It holds
 * two filled quantities and switches between them when the quantity lock changes:
 * _qtyFilledForLocked while locked, and the base _qtyFilled while unlocked. The start mode decides
 * whether the refill quantity is zeroed or recalculated, and whether it can be edited. Methods
 * that change info-item values through the item itself then raise every dependent property.
 */
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class PreAuthorizedRefillEditorDetailViewModel : PreAuthorizedRefillEditorDetailBaseViewModel
    {
        /// <summary>
        /// Filled quantity used while the quantity is locked, seeded from the info item's QtyFilled
        /// at construction.
        /// </summary>
        private decimal _qtyFilledForLocked;
        private PreAuthorizedRefillStartMode _startMode;
        public PreAuthorizedRefillEditorDetailViewModel(PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem, bool otherRxFromProfile)
            : base(typeof(PreAuthorizedRefillEditorDetailViewModel).Name, preAuthorizedRefillInfoItem, otherRxFromProfile)
        {
            _qtyFilledForLocked = _preAuthorizedRefillInfoItem.QtyFilled;
            // A locked item starts with the suggested quantity as its unlocked value, so unlocking
            // later switches to that suggestion.
            if (QtyLocked)
                _qtyFilled = _preAuthorizedRefillInfoItem.SuggestedQtyFilled;

            // Goes through the setter, which acts only if None differs from the field's current
            // value.
            StartMode = PreAuthorizedRefillStartMode.None;
        }

        public override void RaisePropertiesChanged()
        {
            base.RaisePropertiesChanged();

            RaisePropertyChanged(() => QtyLocked);
            RaisePropertyChanged(() => QtyLockedTooltip);
            RaisePropertyChanged(() => StartMode);
            RaisePropertyChanged(() => CanEditQty);
        }

        public override PreAuthorizedRefillDetailDataContract ToPreAuthorizedRefillDetail()
        {
            var preAuthorizedRefillDetail = base.ToPreAuthorizedRefillDetail();
            // DaysSupply is always taken from the info item's next days supply.
            preAuthorizedRefillDetail.DaysSupply = NextDaysSupply;
            return preAuthorizedRefillDetail;
        }

        public void CalculateSyncFields(DateTime synchronizationDate, short daysSupply)
        {
            // The info item does the calculation; the call below then refreshes every bound
            // property.
            _preAuthorizedRefillInfoItem.CalculateSyncFields(synchronizationDate, daysSupply);
            RaisePropertiesChanged();
        }

        public void ClearRefillQty()
        {
            _preAuthorizedRefillInfoItem.RefillQuantity = 0;
            RaisePropertiesChanged();
        }

        #region properties

        public bool IsSuggestedNewDateButtonVisible
        {
            // Shown only when the prescription service has a service date. PrescriptionService
            // comes from the base class.
            get { return PrescriptionService.PrescriptionServiceSpecific.ServiceDate != null; }
        }

        public DateTime NextServiceDate
        {
            get { return _preAuthorizedRefillInfoItem.NextServiceDate; }
        }

        public int NextQuantity
        {
            // Drops the fraction, so 12.7 shows as 12. Values outside the int range make the cast
            // throw OverflowException.
            get { return (int)Math.Truncate(_preAuthorizedRefillInfoItem.NextQuantity); }
        }

        public short NextDaysSupply
        {
            get { return _preAuthorizedRefillInfoItem.NextDaysSupply; }
        }

        public bool QtyLocked
        {
            get { return _preAuthorizedRefillInfoItem.QtyLocked; }
            set
            {
                if (_preAuthorizedRefillInfoItem.QtyLocked != value)
                {
                    _preAuthorizedRefillInfoItem.QtyLocked = value;
                    // Copies the quantity for the new lock state into the info item, so the two
                    // stored quantities take turns as the saved QtyFilled.
                    if (QtyLocked)
                        _preAuthorizedRefillInfoItem.QtyFilled = _qtyFilledForLocked;
                    else
                        _preAuthorizedRefillInfoItem.QtyFilled = _qtyFilled;
                    RaisePropertiesChanged();
                }
            }
        }

        public string QtyLockedTooltip
        {
            get
            {
                if (!QtyLocked)
                    return Resources.PreAuthorizedRefillInfoItemDataContract.QuantityUnlockTooltip;
                else
                    return Resources.PreAuthorizedRefillInfoItemDataContract.QuantityLockTooltip;
            }
        }

        public override decimal QtyFilled
        {
            get
            {
                if (QtyLocked)
                    return _qtyFilledForLocked;
                else
                    return _qtyFilled;
            }
            set
            {
                // While locked, the value becomes both the locked quantity and the info item's
                // quantity. While unlocked, the info item gets _qtyFilled instead of the assigned
                // value.
                if (QtyLocked)
                {
                    _qtyFilledForLocked = value;
                    _preAuthorizedRefillInfoItem.QtyFilled = value;
                }
                else
                {
                    _preAuthorizedRefillInfoItem.QtyFilled = _qtyFilled;
                }
                RaisePropertiesChanged();
            }
        }
        #endregion

        public ObservableConcurrentCollection<EnumViewModel<PreAuthorizedRefillStartMode>> StartModeList
        {
            get
            {
                // Calls GetItems on every read rather than caching the result here.
                return EnumViewModel<PreAuthorizedRefillStartMode>.GetItems();
            }
        }

        public PreAuthorizedRefillStartMode StartMode
        {
            get { return _startMode; }
            set
            {
                if (_startMode != value)
                {
                    _startMode = value;

                    RaisePropertyChanged(() => StartMode);
                    RaisePropertyChanged(() => CanEditQty);

                    // None clears the refill quantity; any other mode asks the info item to
                    // calculate it. The two notifications after this cover the changed quantity
                    // and its alert.
                    if (value == PreAuthorizedRefillStartMode.None)
                        _preAuthorizedRefillInfoItem.RefillQuantity = 0;
                    else
                        _preAuthorizedRefillInfoItem.RefillQuantity = _preAuthorizedRefillInfoItem.CalculateRefillQuantity();

                    RaisePropertyChanged(() => RefillQuantity);
                    RaisePropertyChanged(() => RefillQuantityAlert);
                }
            }
        }

        public bool CanEditQty
        {
            // Only the FromScratch mode allows the quantity to be edited.
            get { return StartMode == PreAuthorizedRefillStartMode.FromScratch; }
        }
    }
}

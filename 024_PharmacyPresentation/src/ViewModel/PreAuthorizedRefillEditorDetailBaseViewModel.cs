/*
 * Wraps one pre-authorized refill info item as a bindable row, with prescription fields formatted
 * for display and editable quantities. Editing RefillQuantity or QtyOnHand writes the value into
 * the item and has the item recalculate the values that depend on it: days supply, and also refill
 * quantity for an on-hand change. RaisePropertiesChanged then refreshes all the quantities and
 * their alerts together. QtyFilled is kept both in the item and in a protected field.
 * ToPreAuthorizedRefillDetail builds a detail contract from the item; it, QtyFilled and
 * RaisePropertiesChanged are virtual so derived editors can extend them.
 */
namespace Pharmacy.Presentation.ViewModel
{
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.Container;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.Common.Helpers;
    using Infrastructure.DataContract.Formatter;
    using ViewModelResources = Pharmacy.Presentation.ViewModel.Resources;
    using System.Collections.Generic;
using System.Linq;
using CommonResources = Pharmacy.Presentation.Resources;
    using System;
    using System.Linq.Expressions;

    public class PreAuthorizedRefillEditorDetailBaseViewModel : ContainerViewModel
    {
        /// <summary>
        /// The quantity setters write edits straight into this item, and the getters read them back
        /// from it.
        /// </summary>
        protected PreAuthorizedRefillInfoItemDataContract _preAuthorizedRefillInfoItem;
        /// <summary>
        /// QtyFilled from construction. The QtyFilled setter writes both the item and this field,
        /// so the getter returns the latest edited value.
        /// </summary>
        protected decimal _qtyFilled;
        /// <summary>
        /// Set once in the constructor and exposed through IsOtherRxFromProfile.
        /// </summary>
        private bool _otherRxFromProfile;

        public PreAuthorizedRefillEditorDetailBaseViewModel(string name, 
                                                            PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem,
                                                            bool otherRxFromProfile) 
            : base(name)
        {
            _preAuthorizedRefillInfoItem = preAuthorizedRefillInfoItem;
            _otherRxFromProfile = otherRxFromProfile;
            _qtyFilled = _preAuthorizedRefillInfoItem.QtyFilled;
        }

        /// <summary>
        /// One edit can change several values, such as an on-hand change that alters the refill
        /// quantity and the days supply, so every quantity property and alert is raised together.
        /// </summary>
        public virtual void RaisePropertiesChanged()
        {
            RaisePropertyChanged(() => RefillQuantity);
            RaisePropertyChanged(() => RefillQuantityAlert);
            RaisePropertyChanged(() => RefillDaysSupply);
            RaisePropertyChanged(() => QtyFilled);
            RaisePropertyChanged(() => QtyFilledAlert);
            RaisePropertyChanged(() => QtyOnHand);
            RaisePropertyChanged(() => QtyOnHandAlert);
        }

        public PrescriptionServiceDataContract PrescriptionService => _preAuthorizedRefillInfoItem.PrescriptionService;

        public bool IsOtherRxFromProfile => _otherRxFromProfile;

        public virtual PreAuthorizedRefillDetailDataContract ToPreAuthorizedRefillDetail()
        {
            return new PreAuthorizedRefillDetailDataContract()
            {
                UniqueId = _preAuthorizedRefillInfoItem.PreAuthorizedRefillDetailUniqueId ?? Guid.Empty,
                Prescription = new Infrastructure.DataContract.DataContractBase(PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier),
                QtyLocked = _preAuthorizedRefillInfoItem.QtyLocked,
                QtyFilled = _preAuthorizedRefillInfoItem.QtyFilled
            };
        }

        public DateTime DueDate => _preAuthorizedRefillInfoItem.DueDate;

        public decimal RefillQuantity
        {
            get { return _preAuthorizedRefillInfoItem.RefillQuantity; }
            set
            {
                // An unchanged value is ignored, so nothing is recalculated or raised.
                if (_preAuthorizedRefillInfoItem.RefillQuantity != value)
                {
                    _preAuthorizedRefillInfoItem.RefillQuantity = value;
                    _preAuthorizedRefillInfoItem.RefillDaysSupply = _preAuthorizedRefillInfoItem.CalculateRefillDaysSupply();
                    RaisePropertiesChanged();
                }
            }
        }

        public string RefillQuantityAlert
        {
            get
            {
                // Warns when there is a fractional part. Example: 10.5 minus Truncate(10.5), which
                // is 10, leaves 0.5, which is above 0, so a warning; 10 gives null. For -2.5 the
                // result is -0.5, so no warning.
                if (RefillQuantity - Math.Truncate(RefillQuantity) > 0)
                {
                    return ViewModelResources.PreAuthorizedRefillInfoItemDataContract.WarningFractionnedQty;
                }

                return null;
            }
        }

        public short? RefillDaysSupply => _preAuthorizedRefillInfoItem.RefillDaysSupply;

        public string ServiceDate
        {
            get
            {
                // When no service date is set, the service is shown as deferred instead of a date.
                if (PrescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue)
                {
                    return DateTimeFormatter.GetLocalizedDate(
                        PrescriptionService.PrescriptionServiceSpecific.ServiceDate,
                        LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName),
                        TimeZoneInfo.Local);
                }
                else
                {
                    return ViewModelResources.PreAuthorizedRefillInfoItemDataContract.Deferred;
                }
            }
        }

        public string RxNumber
        {
            get
            {
                // The Rx number is formatted through To8DigitsString.
                return PrescriptionService.RxNumber().To8DigitsString();
            }
        }

        public string Product => $"{PrescriptionService.Common.ProductName} {PrescriptionService.Common.MedicationStrength} {PrescriptionService.Common.MedicationForm}";

        public string LegalStatusText => EnumHelper.GetLocalizedText(PrescriptionService.Common.ProductLegalStatus);

        public virtual decimal QtyFilled
        {
            get { return _qtyFilled; }
            set
            {
                // Unlike the other quantity setters, there is no equality check, so every
                // assignment raises the notifications.
                _preAuthorizedRefillInfoItem.QtyFilled = value;
                _qtyFilled = value;
                RaisePropertiesChanged();
            }
        }

        public string QtyFilledAlert
        {
            get
            {
                if (QtyFilled - Math.Truncate(QtyFilled) > 0)
                {
                    return ViewModelResources.PreAuthorizedRefillInfoItemDataContract.WarningFractionnedQty;
                }

                return null;
            }
        }

        /// <summary>
        /// A missing days supply is shown as -1.
        /// </summary>
        public short DaysSupply => PrescriptionService.Common.DaysSupply ?? -1;

        public string RemainingRefills
        {
            get
            {
                // Priority: the refills remaining when a refill count is set, otherwise the stop
                // date, otherwise the not-indicated text.
                if (PrescriptionService.PrescriptionSpecific.NumberOfRefills.HasValue)
                {
                    return PrescriptionService.RefillsRemaining().ToString();
                }
                else if (PrescriptionService.PrescriptionSpecific.StopDate.HasValue)
                {
                    return DateTimeFormatter.GetLocalizedDate(
                        PrescriptionService.PrescriptionSpecific.StopDate.Value,
                        LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName),
                        TimeZoneInfo.Local);
                }
                else
                {
                    return CommonResources.Global.NotIndicated;
                }
            }
        }

        public decimal QtyOnHand
        {
            get { return _preAuthorizedRefillInfoItem.OnHand; }
            set
            {
                if (_preAuthorizedRefillInfoItem.OnHand != value)
                {
                    _preAuthorizedRefillInfoItem.OnHand = value;
                    // A change to on-hand stock recalculates the refill quantity, and then the days
                    // supply, as in the RefillQuantity setter.
                    _preAuthorizedRefillInfoItem.RefillQuantity = _preAuthorizedRefillInfoItem.CalculateRefillQuantity();
                    _preAuthorizedRefillInfoItem.RefillDaysSupply = _preAuthorizedRefillInfoItem.CalculateRefillDaysSupply();
                    RaisePropertiesChanged();
                }
            }
        }

        public string QtyOnHandAlert
        {
            get
            {
                if (QtyOnHand - Math.Truncate(QtyOnHand) > 0)
                {
                    return ViewModelResources.PreAuthorizedRefillInfoItemDataContract.WarningFractionnedQty;
                }

                return null;
            }
        }

        /// <summary>
        /// True when any of the three quantities has a fractional part.
        /// </summary>
        public bool QtyHasAlert => !String.IsNullOrEmpty(QtyOnHandAlert) || !String.IsNullOrEmpty(QtyFilledAlert) || !String.IsNullOrEmpty(RefillQuantityAlert);

        public string Sig => PrescriptionService.Common.SigDecoded;

        /// <summary>
        /// Each read returns a new list, so adding to or removing from it does not change the
        /// item's alerts.
        /// </summary>
        public List<PreAuthorizedRefillInfoItemAlertDataContract> Alerts => _preAuthorizedRefillInfoItem.Alerts.ToList();
    }
}

/*
 * Popup that asks whether a claim should be resent with separated or combined fees. It shows both
 * fee layouts, computed from the PrescriptionServiceDataContract passed to LoadData. OK sends
 * IsCombinedFees to the response callback, and Cancel sends a cancelled response. Either way,
 * ClosePopup then publishes a hide event for this popup type and resets the choice to separated
 * fees. The overridden RaisePropertyChanged refreshes every displayed amount and the OK command's
 * enabled state together.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class ResendClaimNihbInformationViewModel : SmartPopupContainerViewModelWithResponse<PrescriptionServiceDataContract, bool>
    {
        #region Fields

        /// <summary>
        /// The two flags do not update each other; only InitializeData sets both at once.
        /// </summary>
        private bool isSeparatedFees;
        private bool _isCombinedFees;

        #endregion

        #region Constructors

        public ResendClaimNihbInformationViewModel()
            : base(typeof(ResendClaimNihbInformationViewModel).Name)
        {
            // OK is disabled while loading; its CanExecute is re-evaluated in the parameterless
            // RaisePropertyChanged override.
            OkCommand = new DelegateCommand(OkCommandExecute, OkCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
        }

        #endregion

        #region Protected properties

        protected override ShellRibbonMenuSmartPopupType ShellRibbonMenuSmartPopupType => ShellRibbonMenuSmartPopupType.ResendClaimNihbInformation;

        /// <summary>
        /// Tells the base popup which command performs the main action.
        /// </summary>
        protected override DelegateCommand MainProcessCommand => OkCommand;

        public DelegateCommand OkCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Commands

        private void OkCommandExecute()
        {
            // true means combined fees and false means separated fees; IsSeparatedFees is not
            // sent.
            _responseCallback?.Invoke(IsCombinedFees);
            ClosePopup();
        }

        private bool OkCommandCanExecute()
        {
            return !IsLoading;
        }

        protected override void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<bool>());
            ClosePopup();
        }

        private void ClosePopup()
        {
            var eventData = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType
            };
            EventManager.Publish(eventData);
            // Resetting after the hide event means the next opening starts with separated fees
            // selected.
            InitializeData(false);
        }

        #endregion

        #region Properties

        protected override void InitializeData(bool initialCreation)
        {
            base.InitializeData(initialCreation);

            IsSeparatedFees = true;
            IsCombinedFees = false;
        }

        protected override void RaisePropertyChanged()
        {
            base.RaisePropertyChanged();

            // Re-evaluating here keeps the OK button in step with IsLoading whenever this refresh
            // runs.
            OkCommand.RaiseCanExecuteChanged();

            RaisePropertyChanged(() => IsSeparatedFees);
            RaisePropertyChanged(() => SeparatedFeesDrugCostText);
            RaisePropertyChanged(() => SeparatedFeesMarkupText);
            RaisePropertyChanged(() => SeparatedFeesDispensingFeeText);
            RaisePropertyChanged(() => SeparatedFeesTotalText);

            RaisePropertyChanged(() => IsCombinedFees);
            RaisePropertyChanged(() => CombinedFeesDrugCostText);
            RaisePropertyChanged(() => CombinedFeesMarkupText);
            RaisePropertyChanged(() => CombinedFeesDispensingFeeText);
            RaisePropertyChanged(() => CombinedFeesTotalText);
        }

        protected override void LoadData(PrescriptionServiceDataContract additionalData)
        {
            // A null argument keeps whatever data was loaded before.
            if (additionalData == null)
            {
                return;
            }

            // IsLoading brackets the assignment so OkCommandCanExecute returns false while the
            // data is swapped in.
            IsLoading = true;
            _additionalData = additionalData;
            IsLoading = false;
        }

        public bool IsSeparatedFees
        {
            get => isSeparatedFees;
            set
            {
                isSeparatedFees = value;
                RaisePropertyChanged(() => IsSeparatedFees);
            }
        }

        /// <summary>
        /// Null when no data is loaded or TotalDrugCost has no value.
        /// </summary>
        public string SeparatedFeesDrugCostText => _additionalData?.PrescriptionServiceSpecific?.TotalDrugCost?.ToTwoDigitsPrice();

        public string SeparatedFeesMarkupText => _additionalData?.PrescriptionServiceSpecific?.WholesalerMargin.ToTwoDigitsPrice();

        /// <summary>
        /// Dispensing fee = TotalCost − RxCost − CompoundingCharge (null counts as 0) −
        /// SpecialServiceFee + FeeMarkup. For example, 50 − 30 − 0 − 2 + 1 gives 19, formatted by
        /// ToTwoDigitsPrice.
        /// </summary>
        public string SeparatedFeesDispensingFeeText => _additionalData?.PrescriptionServiceSpecific == null
            ? null
            : (_additionalData.PrescriptionServiceSpecific.TotalCost - _additionalData.PrescriptionServiceSpecific.RxCost - _additionalData.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault() - _additionalData.PrescriptionServiceSpecific.SpecialServiceFee + _additionalData.PrescriptionServiceSpecific.FeeMarkup).ToTwoDigitsPrice();

        /// <summary>
        /// Equals the dispensing fee plus WholesalerMargin plus TotalDrugCost. Continuing the
        /// example with a margin of 5 and a drug cost of 20 gives 44. If TotalDrugCost is null, the
        /// lifted sum is null and so is the text.
        /// </summary>
        public string SeparatedFeesTotalText => _additionalData?.PrescriptionServiceSpecific == null
            ? null
            : (_additionalData.PrescriptionServiceSpecific.TotalCost - _additionalData.PrescriptionServiceSpecific.RxCost + _additionalData.PrescriptionServiceSpecific.WholesalerMargin - _additionalData.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault() - _additionalData.PrescriptionServiceSpecific.SpecialServiceFee + _additionalData.PrescriptionServiceSpecific.FeeMarkup + _additionalData.PrescriptionServiceSpecific.TotalDrugCost)?.ToTwoDigitsPrice();

        public bool IsCombinedFees
        {
            get => _isCombinedFees;
            set
            {
                _isCombinedFees = value;
                RaisePropertyChanged(() => IsCombinedFees);
            }
        }

        /// <summary>
        /// The combined layout folds the markup and the dispensing fee into the drug cost, so this
        /// is the same sum as the separated total (44 in the example).
        /// </summary>
        public string CombinedFeesDrugCostText => _additionalData?.PrescriptionServiceSpecific == null
            ? null
            : (_additionalData.PrescriptionServiceSpecific.TotalCost - _additionalData.PrescriptionServiceSpecific.RxCost + _additionalData.PrescriptionServiceSpecific.WholesalerMargin - _additionalData.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault() - _additionalData.PrescriptionServiceSpecific.SpecialServiceFee + _additionalData.PrescriptionServiceSpecific.FeeMarkup + _additionalData.PrescriptionServiceSpecific.TotalDrugCost)?.ToTwoDigitsPrice();

        /// <summary>
        /// Shown as zero because the combined drug cost already includes the markup.
        /// </summary>
        public string CombinedFeesMarkupText => 0m.ToTwoDigitsPrice();

        public string CombinedFeesDispensingFeeText => 0m.ToTwoDigitsPrice();

        /// <summary>
        /// The same expression as the combined drug cost, so both combined lines and the separated
        /// total always show the same amount.
        /// </summary>
        public string CombinedFeesTotalText => _additionalData?.PrescriptionServiceSpecific == null
            ? null
            : (_additionalData.PrescriptionServiceSpecific.TotalCost - _additionalData.PrescriptionServiceSpecific.RxCost + _additionalData.PrescriptionServiceSpecific.WholesalerMargin - _additionalData.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault() - _additionalData.PrescriptionServiceSpecific.SpecialServiceFee + _additionalData.PrescriptionServiceSpecific.FeeMarkup + _additionalData.PrescriptionServiceSpecific.TotalDrugCost)?.ToTwoDigitsPrice();

        #endregion
    }
}

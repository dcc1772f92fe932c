/*
 * Holds the shared state of a receipt printing options form: the output format, how much product
 * detail to print, which kinds of prescriptions and services to include, a date range, a copy
 * count and a custom message. SetDefaultValues resets all of it and asks the subclass for the
 * default format through GetPrintFormatDefaultValue. Changing the format rebuilds the
 * product-detail choices, because PDF drops one option, and remaps the current choice when that
 * option is gone. Changes to the format, the dates and the copy warning call the
 * CheckIsAllMandatoryInfoFilledOut hook, which subclasses override to re-evaluate
 * IsAllMandatoryInfoFilledOut.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Resources;
using System;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class PrintReceiptAdvancedOptionParametersBaseViewModel : ContainerViewModel, Interface.IPrintReceiptAdvancedOptionParametersBaseViewModel
    {
        #region variables
        /// <summary>
        /// Built once on the first read of PrintFormatList and never reset afterwards.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<PrintFormat>> _printFormatList;
        private PrintFormat? _printFormatSelection;
        private int? _numberOfCopies;
        private bool _showNumberOfCopiesWarning;
        /// <summary>
        /// Cache of product-detail choices; ReloadPrintProductDetailsList sets it to null so that
        /// the next read rebuilds it for the current format.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<PrintProductDetails>> _printProductDetailsList;
        private PrintProductDetails _printProductDetailsSelection;
        private bool _withOtc;
        private bool _summary;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private bool _includeRxFullyCoveredByInsurance;
        private bool _includeRxCoveredByPaperClaim;
        private bool _includeClinicalServices;
        private bool _includeAdministrativeServices;
        private bool _isRxToPrintBasedOnRxSelection;
        private bool _isRxToPrintBasedOnRxSelectionEnabled;
        private string _customMessage;
        #endregion

        #region abstract methods
        /// <summary>
        /// Called by SetDefaultValues to pick the initial format, so any state it reads must be set
        /// before SetDefaultValues runs.
        /// </summary>
        protected abstract PrintFormat GetPrintFormatDefaultValue();
        #endregion

        #region constructors
        /// <summary>
        /// Passes the name of this base type, not the runtime subclass, so every subclass hands the
        /// same name to ContainerViewModel.
        /// </summary>
        public PrintReceiptAdvancedOptionParametersBaseViewModel() : base(typeof(PrintReceiptAdvancedOptionParametersBaseViewModel).Name)
        {
        }
        #endregion

        #region methods
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Clears and re-raises the product-detail list so that its entries are fetched again
            // from EnumViewModel.GetItems after the culture change.
            ReloadPrintProductDetailsList();
        }

        /// <summary>
        /// Setting PrintFormatSelection first also reloads the product-detail list; the
        /// product-detail choice is assigned afterwards, so PrintAllProducts is the final
        /// selection.
        /// </summary>
        protected virtual void SetDefaultValues()
        {
            PrintFormatSelection = GetPrintFormatDefaultValue();
            PrintProductDetailsSelection = PrintProductDetails.PrintAllProducts;
            WithOtc = false;
            IncludeRxFullyCoveredByInsurance = false;
            IncludeRxCoveredByPaperClaim = false;
            IncludeClinicalServices = false;
            IncludeAdministrativeServices = false;
            // Emptied so that the IsNullOrEmpty check in SetDefaultCustomMessage passes and the
            // message is filled in again.
            CustomMessage = string.Empty;
            // A null count sets ShowNumberOfCopiesWarning to false.
            NumberOfCopies = null;
            SetDefaultCustomMessage();
        }

        /// <summary>
        /// Fills CustomMessage from the ThermalReceiptCustomMessage configuration only when it is
        /// null or empty; a message that is already set is kept.
        /// </summary>
        internal virtual void SetDefaultCustomMessage()
        {
            if (string.IsNullOrEmpty(CustomMessage))
            {
                StringDataContract stringDataContract = ViewModelFactory.ApplicationContext.GetConfiguration<StringDataContract>(ConfigurationProperty.ThermalReceiptCustomMessage);
                // With an active patient, the patient's language decides which text is used.
                if (ViewModelFactory.ApplicationContext.ActivePatient != null)
                {
                    CustomMessage = stringDataContract.GetForLanguage(ViewModelFactory.ApplicationContext.ActivePatientLanguage);
                }
                else
                {
                    // The culture name picks the language. For example, "en-CA" gives English,
                    // while "fr-CA" and also a bare "en" (no dash) give French.
                    CustomMessage = stringDataContract.GetForLanguage(ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-") ? SoftwareLanguage.English : SoftwareLanguage.French);
                }
            }
        }

        /// <summary>
        /// Hook run after the format, the dates or the copy warning change; the base does nothing,
        /// and subclasses use it to refresh command state.
        /// </summary>
        protected virtual void CheckIsAllMandatoryInfoFilledOut()
        {
            // by default, don't do anything
        }
        #endregion

        #region properties
        public ObservableConcurrentCollection<EnumViewModel<PrintFormat>> PrintFormatList
        {
            get
            {
                // Html is filtered out, so it is never offered as a print format.
                if (_printFormatList == null)
                {
                    _printFormatList = EnumViewModel<PrintFormat>.GetItems(null, pf => pf != PrintFormat.Html);
                }

                // Each read returns a new collection over the same cached items, so adding to or
                // removing from a returned collection leaves the cache as it was.
                return new ObservableConcurrentCollection<EnumViewModel<PrintFormat>>(_printFormatList.ToList());
            }
        }

        public PrintFormat? PrintFormatSelection
        {
            get
            {
                return _printFormatSelection;
            }
            set
            {
                // There is no equality check: every assignment raises the change, runs the
                // validation hook and rebuilds the product-detail list, even when the value is the
                // same.
                _printFormatSelection = value;
                RaisePropertyChanged(() => PrintFormatSelection);
                CheckIsAllMandatoryInfoFilledOut();
                ReloadPrintProductDetailsList();
            }
        }

        public int? NumberOfCopies
        {
            get
            {
                return _numberOfCopies;
            }
            set
            {
                _numberOfCopies = value;
                RaisePropertyChanged(() => NumberOfCopies);
                // The warning is on only for a set value below 1. For example, 0 or -2 turn it on,
                // while null or 3 turn it off.
                ShowNumberOfCopiesWarning = _numberOfCopies.HasValue && _numberOfCopies.Value < 1;
            }
        }
        
        public bool ShowNumberOfCopiesWarning
        {
            get
            {
                return _showNumberOfCopiesWarning;
            }
            set
            {
                // Assigned without an equality check, so the validation hook runs again every time
                // NumberOfCopies is set.
                _showNumberOfCopiesWarning = value;
                RaisePropertyChanged(() => ShowNumberOfCopiesWarning);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<PrintProductDetails>> PrintProductDetailsList
        {
            get
            {
                // The cache does not record which format it was built for; it stays correct only
                // because the PrintFormatSelection setter always clears it through
                // ReloadPrintProductDetailsList.
                if (PrintFormatSelection != null && PrintFormatSelection == PrintFormat.Pdf)
                {
                    // For PDF, every value except PrintOnlyNamesWithoutPrice is offered.
                    return _printProductDetailsList ?? (_printProductDetailsList = new ObservableConcurrentCollection<EnumViewModel<PrintProductDetails>>(EnumViewModel<PrintProductDetails>.GetItems(EnumHelper<PrintProductDetails>.GetValues()).Where(v => v.Value != PrintProductDetails.PrintOnlyNamesWithoutPrice)));                        
                }

                return _printProductDetailsList ?? (_printProductDetailsList = new ObservableConcurrentCollection<EnumViewModel<PrintProductDetails>>(EnumViewModel<PrintProductDetails>.GetItems(EnumHelper<PrintProductDetails>.GetValues())));
            }
        }

        public PrintProductDetails PrintProductDetailsSelection
        {
            get
            {
                return _printProductDetailsSelection;
            }
            set
            {
                // Not guarded against equal values, so ReloadPrintProductDetailsList can re-assign
                // the same value and still raise a change that lets the view match it to the
                // rebuilt list.
                _printProductDetailsSelection = value;
                RaisePropertyChanged(() => PrintProductDetailsSelection);
            }
        }

        /// <summary>
        /// The subclass's published parameters OR this flag and the four Include flags with
        /// IsRxToPrintBasedOnRxSelection, so when that option is on, these values are ignored.
        /// </summary>
        public bool WithOtc
        {
            get
            {
                return _withOtc;
            }
            set
            {
                if (_withOtc == value)
                {
                    return;
                }
                _withOtc = value;
                RaisePropertyChanged(() => WithOtc);
            }
        }

        public bool Summary
        {
            get
            {
                return _summary;
            }
            set
            {
                if (_summary == value)
                {
                    return;
                }
                _summary = value;
                RaisePropertyChanged(() => Summary);
            }
        }

        public DateTime? StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                // Equal values return early, so the validation hook runs only on a real change.
                if (_startDate == value)
                {
                    return;
                }

                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                if (_endDate == value)
                {
                    return;
                }

                _endDate = value;
                RaisePropertyChanged(() => EndDate);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        public bool IncludeRxFullyCoveredByInsurance
        {
            get
            {
                return _includeRxFullyCoveredByInsurance;
            }
            set
            {
                if (_includeRxFullyCoveredByInsurance == value)
                {
                    return;
                }
                _includeRxFullyCoveredByInsurance = value;
                RaisePropertyChanged(() => IncludeRxFullyCoveredByInsurance);
            }
        }

        public bool IncludeRxCoveredByPaperClaim
        {
            get
            {
                return _includeRxCoveredByPaperClaim;
            }
            set
            {
                if (_includeRxCoveredByPaperClaim == value)
                {
                    return;
                }
                _includeRxCoveredByPaperClaim = value;
                RaisePropertyChanged(() => IncludeRxCoveredByPaperClaim);
            }
        }

        public bool IncludeClinicalServices
        {
            get
            {
                return _includeClinicalServices;
            }
            set
            {
                if (_includeClinicalServices == value)
                {
                    return;
                }
                _includeClinicalServices = value;
                RaisePropertyChanged(() => IncludeClinicalServices);
            }
        }

        public bool IncludeAdministrativeServices
        {
            get
            {
                return _includeAdministrativeServices;
            }
            set
            {
                if (_includeAdministrativeServices == value)
                {
                    return;
                }
                _includeAdministrativeServices = value;
                RaisePropertyChanged(() => IncludeAdministrativeServices);
            }
        }

        public bool IsRxToPrintBasedOnRxSelection
        {
            get
            {
                return _isRxToPrintBasedOnRxSelection;
            }
            set
            {
                if (_isRxToPrintBasedOnRxSelection == value)
                {
                    return;
                }
                _isRxToPrintBasedOnRxSelection = value;
                RaisePropertyChanged(() => IsRxToPrintBasedOnRxSelection);
            }
        }

        public bool IsRxToPrintBasedOnRxSelectionEnabled
        {
            get
            {
                return _isRxToPrintBasedOnRxSelectionEnabled;
            }
            set
            {
                if (_isRxToPrintBasedOnRxSelectionEnabled == value)
                {
                    return;
                }
                _isRxToPrintBasedOnRxSelectionEnabled = value;
                RaisePropertyChanged(() => IsRxToPrintBasedOnRxSelectionEnabled);
            }
        }

        public string CustomMessage
        {
            get
            {
                return _customMessage;
            }
            set
            {
                if (_customMessage == value)
                {
                    return;
                }

                _customMessage = value;
                RaisePropertyChanged(() => CustomMessage);
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Passes only when both dates are set, the end is not before the start, a format is chosen
        /// and there is no copy warning. For example, equal start and end dates pass, and an end
        /// one day before the start fails.
        /// </summary>
        protected virtual bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                return StartDate.HasValue && EndDate.HasValue && EndDate.Value >= StartDate.Value && PrintFormatSelection.HasValue && !ShowNumberOfCopiesWarning;
            }
        }

        private void ReloadPrintProductDetailsList()
        {
            // Captured before the list is cleared so that the user's choice can be restored onto
            // the rebuilt list.
            PrintProductDetails previousPrintProductDetailsSelection = PrintProductDetailsSelection;

            // Refresh list of items
            _printProductDetailsList = null;
            // Raised before the selection is re-assigned, so bound views get the new items before
            // the selection they must match.
            RaisePropertyChanged(() => PrintProductDetailsList);

            // Keep previous selection if it is available for the print format
            if (PrintFormatSelection.HasValue && PrintFormatSelection.GetValueOrDefault() == PrintFormat.Pdf && previousPrintProductDetailsSelection == PrintProductDetails.PrintOnlyNamesWithoutPrice)
            {
                PrintProductDetailsSelection = PrintProductDetails.PrintOnlyNamesWithPrice;
            }
            else
            {
                PrintProductDetailsSelection = previousPrintProductDetailsSelection;
            }
        }
        #endregion
    }
}

/*
 * Concrete options dialog for a receipt or an income-tax receipt. Navigation passes a parameters
 * data contract under the "Binding" key to Load, which sets the receipt type, resets the defaults,
 * and then fills in the date range, the summary flag and the copy count for that type. OK and
 * Cancel both publish a PublishReceiptAdvancedOptionNewParameters event that carries every option
 * and a Cancelled flag; the application going inactive also publishes it as cancelled. OK is
 * enabled only while IsAllMandatoryInfoFilledOut holds, and the base class's validation hook
 * re-queries it.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.ComponentModel;

namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<PrintReceiptAdvancedOptionParametersViewModel, Pharmacy.Presentation.ViewModel.Interface.IPrintReceiptAdvancedOptionParametersViewModel>))]
    public class PrintReceiptAdvancedOptionParametersViewModel : PrintReceiptAdvancedOptionParametersBaseViewModel, Interface.IPrintReceiptAdvancedOptionParametersViewModel
    {
        #region variables
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;
        private bool _isIncomeTaxReceipt;
        private bool _printPreview;
        private bool _displayDisclaimer;
        #endregion

        #region constructors
        public PrintReceiptAdvancedOptionParametersViewModel()
        {
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);
            _cancelCommand = new DelegateCommand(ExecuteCancel);
            // When the application becomes inactive, the dialog publishes a cancelled result; the
            // event payload is not used.
            EventManager.Subscribe<PrismEvent.ApplicationInactiveEvent>(e => ExecuteCancel());
        }
        #endregion

        #region methods
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The title comes from resources, so it is re-raised to pick up the new language.
            RaisePropertyChanged(() => PrintReceiptAdvancedOptionParametersTitle);
        }

        protected override PrintFormat GetPrintFormatDefaultValue()
        {
            // Reads a different configuration key for each receipt type, which is why Load sets
            // IsIncomeTaxReceipt before calling SetDefaultValues.
            return ViewModelFactory.ApplicationContext.GetConfiguration<PrintFormat>(IsIncomeTaxReceipt ? ConfigurationProperty.PrintingFormatIncomeTaxReceipt : ConfigurationProperty.PrintingFormatAdvancedReceipt);
        }
        #endregion

        #region properties
        public bool IsIncomeTaxReceipt
        {
            get
            {
                return _isIncomeTaxReceipt;
            }
            set
            {
                if (_isIncomeTaxReceipt == value)
                {
                    return;
                }
                _isIncomeTaxReceipt = value;
                RaisePropertyChanged(() => IsIncomeTaxReceipt);
                // The title depends on this flag, so its change is raised as well.
                RaisePropertyChanged(() => PrintReceiptAdvancedOptionParametersTitle);
            }
        }

        public string PrintReceiptAdvancedOptionParametersTitle
        {
            get
            {
                return _isIncomeTaxReceipt ? Resources.PrintReceiptAdvancedOptionParametersViewModel.IncomeTaxReceiptTitle : Resources.PrintReceiptAdvancedOptionParametersViewModel.ReceiptAdvancedOptionsTitle;
            }
        }
        public bool PrintPreview
        {
            get
            {
                return _printPreview;
            }
            set
            {
                if (_printPreview == value)
                {
                    return;
                }
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        public bool DisplayDisclaimer
        {
            get
            {
                return _displayDisclaimer;
            }
            set
            {
                if (_displayDisclaimer == value)
                {
                    return;
                }
                _displayDisclaimer = value;
                RaisePropertyChanged(() => DisplayDisclaimer);
            }
        }
        #endregion

        #region private methods
        protected override void CheckIsAllMandatoryInfoFilledOut()
        {
            // Makes the OK button re-query OkCanExecute whenever a base property that affects
            // validity changes.
            OkCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region actions

        #region Ok

        public DelegateCommand OkCommand
        {
            get { return _okCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            // Publishes the current options with Cancelled left false.
            PublishPrintReceiptAdvancedOptionNewParametersEvent();
        }

        private bool OkCanExecute()
        {
            return IsAllMandatoryInfoFilledOut;
        }
        #endregion

        #region Cancel
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            PublishPrintReceiptAdvancedOptionNewParametersEvent(cancelled: true);
        }
        #endregion

        #region parameters management
        private void PublishPrintReceiptAdvancedOptionNewParametersEvent(bool cancelled = false)
        {
            // When IsRxToPrintBasedOnRxSelection is on, WithOtc and the four Include values are
            // sent as true whatever their own settings. For example, selection-based printing with
            // WithOtc false still sends WithOtc true. All other values are copied as they are.
            this.Raise<PrintReceiptAdvancedOptionParametersEvent.PublishReceiptAdvancedOptionNewParameters>(new PrintReceiptAdvancedOptionParametersEvent.PublishReceiptAdvancedOptionNewParameters(this, new PublishReceiptAdvancedOptionNewParametersArgument
            {
                Cancelled = cancelled,
                StartDate = StartDate,
                EndDate = EndDate,
                PrintFormat = PrintFormatSelection,
                WithOtc = IsRxToPrintBasedOnRxSelection || WithOtc,
                Summary = Summary,
                PrintPreview = PrintPreview,
                IsFromPrescription = IsFromPrescription,
                IncludeRxFullyCoveredByInsurance = IsRxToPrintBasedOnRxSelection || IncludeRxFullyCoveredByInsurance,
                IncludeRxCoveredByPaperClaim = IsRxToPrintBasedOnRxSelection || IncludeRxCoveredByPaperClaim,
                IncludeClinicalServices = IsRxToPrintBasedOnRxSelection || IncludeClinicalServices,
                IncludeAdministrativeServices = IsRxToPrintBasedOnRxSelection || IncludeAdministrativeServices,
                IsRxToPrintBasedOnRxSelection = IsRxToPrintBasedOnRxSelection,
                PrintProductDetails = PrintProductDetailsSelection,
                CustomMessage = CustomMessage,
                NumberOfCopies = NumberOfCopies,
                IsIncomeTaxReceipt = IsIncomeTaxReceipt,
                DisplayDisclaimer = DisplayDisclaimer,
            }));
        }

        /// <summary>
        /// Set only by Load and passed through unchanged in the published event.
        /// </summary>
        private bool IsFromPrescription { get; set; }

        public void Load(PrintReceiptAdvancedOptionParametersDataContract parameters)
        {
            // Must come before SetDefaultValues, because the default print format is read for the
            // receipt type. The disclaimer is shown exactly when the receipt is an income-tax
            // receipt.
            IsIncomeTaxReceipt = parameters.IsIncomeTaxReceipt;
            DisplayDisclaimer = parameters.IsIncomeTaxReceipt;

            SetDefaultValues();

            IsRxToPrintBasedOnRxSelection = parameters.IsRxToPrintBasedOnRxSelection;
            // The same incoming flag sets both the option and whether it is enabled.
            IsRxToPrintBasedOnRxSelectionEnabled = parameters.IsRxToPrintBasedOnRxSelection;

            PrintPreview = parameters.PrintPreview;

            if (IsIncomeTaxReceipt)
            {
                // An income-tax receipt covers the whole previous calendar year, from January 1 to
                // December 31, and is summarized.
                DateTime firstDateOfLastYear = new DateTime(DateTime.Today.AddYears(-1).Year, 1, 1);
                DateTime lastDateOfLastYear = new DateTime(DateTime.Today.AddYears(-1).Year, 12, 31);
                StartDate = firstDateOfLastYear;
                EndDate = lastDateOfLastYear;
                Summary = true;
            }
            else
            {
                // Otherwise the range is the whole previous month. For example, on March 15 the
                // start is February 1 and the end is the last day of February, one day before
                // March 1.
                DateTime firstDateOfCurrentMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                StartDate = firstDateOfCurrentMonth.AddMonths(-1);
                EndDate = firstDateOfCurrentMonth.AddDays(-1);
                Summary = false;
            }

            var defaultNumberCopies = ViewModelFactory.ApplicationContext.ActivePatient.ReadPersonalizationIntValue(PatientPersonalizationCategory.ThermalReceipt,
                                                                                                                    PatientPersonalizationType.ThermalReceiptCopyNumber);
            // Assigning the count re-evaluates ShowNumberOfCopiesWarning, so a stored value below
            // 1 disables OK.
            NumberOfCopies = defaultNumberCopies;

            IsFromPrescription = parameters.IsFromPrescription;
        }

        internal override void SetDefaultCustomMessage()
        {
            // Uses the active patient's personalized message first; the base call then falls back
            // to the configured message only if the result is null or empty.
            if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                CustomMessage = ViewModelFactory.ApplicationContext.ActivePatient.ReadPersonalizationStringValue(PatientPersonalizationCategory.ThermalReceipt,
                                                                                                                 PatientPersonalizationType.ThermalReceiptCustomMessage);
            }

            base.SetDefaultCustomMessage();
        }

        #endregion


        #endregion

        #region navigation

        #region override methods
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only plain Navigate requests are accepted by this view model.
            if (requestType == NavigationRequestType.Navigate)
            {
                return true;
            }

            return false;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool confirmNavigation = false;

            // Load runs only for a Navigate request that carries a "Binding" entry; otherwise
            // navigation is not confirmed.
            if (requestType == NavigationRequestType.Navigate && parameterCollection.ContainsKey("Binding"))
            {
                // The entry must be a PrintReceiptAdvancedOptionParametersDataContract, or the
                // cast throws InvalidCastException.
                var printReceiptAdvancedOptionParametersDataContract = (PrintReceiptAdvancedOptionParametersDataContract)parameterCollection["Binding"];

                Load(printReceiptAdvancedOptionParametersDataContract);

                confirmNavigation = true;
            }

            return new NavigationResult(confirmNavigation, null);
        }

        #endregion

        #endregion
    }
}

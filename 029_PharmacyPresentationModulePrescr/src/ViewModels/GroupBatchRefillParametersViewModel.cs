/*
 * Holds the settings for a group batch refill: dispense date, dispensed quantity or days supply,
 * deferred prescriptions, and receipt, label and notification options. The owner pushes a data
 * contract in through SetGroupBatchRefillParametersData, which either copies its values or resets
 * to defaults, and reads the edits back as a new contract through
 * RefreshGroupGetBatchRefillParameters. Each setter raises change notifications, and setting the
 * dispense date also publishes an event saying whether the mandatory information is filled out.
 * Dispensed quantity and days supply disable each other in the view. Navigation requests throw, so
 * the view model is driven only through these methods.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Group batch refill parameters view model linked to a view(ViewModelTarget=IGroupBatchRefillParametersViewModel)
    /// </summary>
    [TypeConverter(typeof (ViewModelConverter<GroupBatchRefillParametersViewModel, IGroupBatchRefillParametersViewModel>))]
    public class GroupBatchRefillParametersViewModel : ContainerViewModel, IGroupBatchRefillParametersViewModel
    {
        private DateTime? _dispenseDate;
        private decimal? _dispensedQty;
        private short? _daysSupply;
        private bool _includeDeferredRx;
        private bool _printReceipt;
        private ObservableConcurrentCollection<EnumViewModel<PrintFormat>> _printFormatList;
        private PrintFormat _printFormatSelection;
        private bool _receiptPaginationByDepartment;
        private bool _printPatientLabel;
        private bool _sendNotification;

        #region constructor

        /// <summary>
        /// Defaults are applied at construction, so the view model is usable before any contract is
        /// loaded.
        /// </summary>
        public GroupBatchRefillParametersViewModel()
            : base(typeof(GroupBatchRefillParametersViewModel).Name)
        {
            // No contract is passed here, so the print format falls back to Statement.
            SetDefaultValues();
        }

        #endregion

        /// <summary>
        /// Set view model with default values
        /// </summary>
        private void SetDefaultValues(DisplayGroupBatchRefillParametersDataContract parameters = null)
        {
            // Going through the property setter publishes the mandatory-information event, which
            // reports filled out because a date is now present.
            DispenseDate = DateTime.Now;
            DispensedQty = null;
            DaysSupply = null;
            IncludeDeferredRx = false;
            PrintReceipt = true;
            PrintPatientLabel = false;
            // Statement is used when the contract is null or its PrintFormat is null.
            PrintFormatSelection = parameters?.PrintFormat ?? PrintFormat.Statement;
            // This default always comes from application configuration, even when a contract is
            // given.
            ReceiptPaginationByDepartment = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ReceiptPaginationByDepartment);
            SendNotification = false;
        }

        #region IsRequiredFieldVisible Field

        /// <summary>
        /// Hides the base property so the notification is raised under this class's property; the
        /// value itself is still stored in the base.
        /// </summary>
        public new bool IsRequiredFieldVisible
        {
            get
            {
                return base.IsRequiredFieldVisible;
            }
            set
            {
                base.IsRequiredFieldVisible = value;
                this.RaisePropertyChanged(() => IsRequiredFieldVisible);
            }
        }

        #endregion

        #region DispenseDate Field

        public DateTime? DispenseDate
        {
            get
            {
                return _dispenseDate;
            }

            set
            {
                _dispenseDate = value;
                this.RaisePropertyChanged(() => DispenseDate);

                // The dispense date is the only mandatory field, so only this setter publishes the
                // event, and it does so on every assignment, even of the same value.
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        #endregion
        #region DispensedQty Field

        /// <summary> Dispensed Quantity for IGroupBatchRefillParametersViewModel.DispensedQty. </summary>
        public decimal? DispensedQty
        {
            get
            {
                return _dispensedQty;
            }
            set
            {
                _dispensedQty = value;
                this.RaisePropertyChanged(() => DispensedQty);
                // Notifying DaysSupply and IsDaysSupplyEnabled makes the view re-evaluate the
                // other box; typing 30 here makes IsDaysSupplyEnabled false until the quantity is
                // cleared back to null.
                this.RaisePropertyChanged(() => DaysSupply);
                this.RaisePropertyChanged(() => IsDaysSupplyEnabled);
            }
        }

        #endregion
        #region DaysSupply Field

        public short? DaysSupply
        {
            get
            {
                return _daysSupply;
            }
            set
            {
                _daysSupply = value;
                this.RaisePropertyChanged(() => DaysSupply);
                // Mirrors the DispensedQty setter so each box tracks whether the other holds a
                // value.
                this.RaisePropertyChanged(() => DispensedQty);
                this.RaisePropertyChanged(() => IsDispensedQtyEnabled);
            }
        }

        /// <summary>
        /// Is the DispensedQty text box becomes enable
        /// </summary>
        public bool IsDispensedQtyEnabled
        {
            get
            {
                // With DaysSupply at 30 this is false; once DaysSupply returns to null the
                // quantity box is enabled again.
                return !DaysSupply.HasValue;
            }
        }

        /// <summary>
        /// Is the Days Supply text box becomes enable
        /// </summary>
        public bool IsDaysSupplyEnabled
        {
            get
            {
                return !DispensedQty.HasValue;
            }
        }
        #endregion

        #region IncludeDeferredRx Field

        public bool IncludeDeferredRx
        {
            get
            {
                return _includeDeferredRx;
            }
            set
            {
                _includeDeferredRx = value;
                this.RaisePropertyChanged(() => IncludeDeferredRx);
            }
        }

        #endregion

        #region PrintReceipt

        public bool IsPrintReceiptVisible
        {
            get
            {
                // Read from the application context on every get, with no change notification of
                // its own.
                return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec;
            }
        }

        public bool PrintReceipt
        {
            get
            {
                return _printReceipt;
            }
            set
            {
                _printReceipt = value;
                this.RaisePropertyChanged(() => PrintReceipt);
            }
        }

        #endregion

        #region PrintFormat management

        /// <summary>
        /// Gets all Print Formats
        /// </summary>
        /// <value>
        /// The combo box PrintFormats.
        /// </value>
        public ObservableConcurrentCollection<EnumViewModel<PrintFormat>> PrintFormatList
        {
            get
            {
                if (_printFormatList == null)
                {
                    // Built lazily on the first read and kept for later reads, with ShippingLabel
                    // filtered out.
                    _printFormatList = EnumViewModel<PrintFormat>.GetItems(null, pf => pf != PrintFormat.ShippingLabel);
                }

                // Each read returns a new collection copied from the cached list, so changes made
                // by a caller do not reach the cache.
                return new ObservableConcurrentCollection<EnumViewModel<PrintFormat>>(_printFormatList.ToList());
            }
        }

        /// <summary>
        /// Get and set the current selected Print Format.
        /// </summary>
        /// <value>
        /// The current selected PrintFormat.
        /// </value>
        public PrintFormat PrintFormatSelection
        {
            get { return _printFormatSelection; }
            set
            {
                _printFormatSelection = value;
                this.RaisePropertyChanged(() => this.PrintFormatSelection);
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether receipt cropped to pagination
        /// </summary>
        /// <value>
        ///   <c>true</c> if receipt pagination is by department; otherwise, <c>false</c>.
        /// </value>
        public bool ReceiptPaginationByDepartment
        {
            get { return _receiptPaginationByDepartment; }
            set
            {
                _receiptPaginationByDepartment = value;
                this.RaisePropertyChanged(() => this.ReceiptPaginationByDepartment);
            }
        }

        #endregion

        public bool IsPrintPatientLabelVisible
        {
            get
            {
                return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec;
            }
        }

        public bool PrintPatientLabel
        {
            get
            {
                return _printPatientLabel;
            }
            set
            {
                _printPatientLabel = value;
                this.RaisePropertyChanged(() => PrintPatientLabel);
            }
        }

        public bool IsSendNotificationVisible
        {
            get
            {
                // Visible only when both the third-party configuration exists and the on-demand
                // service is active.
                return ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration()
                    && ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PatientPortalPharmacyLink);
            }
        }

        public bool SendNotification
        {
            get
            {
                return _sendNotification;
            }
            set
            {
                _sendNotification = value;
                this.RaisePropertyChanged(() => SendNotification);
            }
        }

        #region private methods

        /// <summary>
        /// Copies values only for a modification; a null contract or a non-modification one resets
        /// to defaults, keeping only its PrintFormat.
        /// </summary>
        private void Load(DisplayGroupBatchRefillParametersDataContract parameters)
        {
            if (parameters != null && parameters.IsModification)
            {
                DateTime? dispenseDate = null;

                if (parameters.DispenseDate.HasValue)
                {
                    // Date keeps the original Kind, so this tests the value's own Kind: a UTC date
                    // is shown in machine local time, and a Local or Unspecified date is used
                    // unchanged.
                    dispenseDate = parameters.DispenseDate.Value.Date.Kind == DateTimeKind.Utc
                                     ? parameters.DispenseDate.Value.ToLocalTime()
                                     : parameters.DispenseDate.Value;
                }

                // Assigned even when null, which publishes the event reporting the mandatory
                // information as not filled out.
                DispenseDate = dispenseDate;
                // Both values are copied in turn, and each setter raises notifications for the
                // other box, so the enabled states reflect whichever values the contract carries.
                DispensedQty = parameters.DispensedQty;
                DaysSupply = parameters.DaysSupply;
                IncludeDeferredRx = parameters.IncludeDeferredRx;
                PrintReceipt = parameters.PrintReceipt;
                // A contract without a print format falls back to Statement, as in the defaults.
                PrintFormatSelection = parameters.PrintFormat ?? PrintFormat.Statement;
                ReceiptPaginationByDepartment = parameters.ReceiptPaginationByDepartment;
                PrintPatientLabel = parameters.PrintPatientLabel;
                SendNotification = parameters.SendNotification;
            }
            else
            {
                SetDefaultValues(parameters);
            }
        }

        #endregion

        /// <summary>
        /// Notify the view model that the culture is changed
        /// </summary>
        /// <param name="culture">Current Culture</param>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Force display strings to reevaluate with updated language
            this.RaisePropertyChanged(() => DispenseDate);
        }

        public void SetGroupBatchRefillParametersData(DisplayGroupBatchRefillParametersDataContract dataContract)
        {
            // Every call replaces the current state, either with the contract's values or with
            // fresh defaults.
            Load(dataContract);
        }

        public bool GetIsAllMandatoryInfoFilledOut()
        {
            // Computed on each call from the current dispense date, not from a stored flag.
            return IsAllMandatoryInfoFilledOut;
        }

        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool parameter)
        {
            // Routed through the property setter so the view receives the change notification.
            IsRequiredFieldVisible = parameter;
        }

        public DisplayGroupBatchRefillParametersDataContract RefreshGroupGetBatchRefillParameters()
        {
            // Builds a fresh snapshot of the current values; IsModification is not set here, and
            // the dispense date is returned as held, without conversion back to UTC.
            return new DisplayGroupBatchRefillParametersDataContract
            {
                DispenseDate = DispenseDate,
                DispensedQty = DispensedQty,
                DaysSupply = DaysSupply,
                IncludeDeferredRx = IncludeDeferredRx,
                PrintReceipt = PrintReceipt,
                PrintFormat = PrintFormatSelection,
                ReceiptPaginationByDepartment = ReceiptPaginationByDepartment,
                PrintPatientLabel = PrintPatientLabel,
                SendNotification = SendNotification
            };

        }

        protected void CheckIsAllMandatoryInfoFilledOut()
        {
            // Publishes this instance as the sender together with the current result of
            // IsAllMandatoryInfoFilledOut.
            this.Raise(new GroupBatchRefillParametersViewModelEvent.PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
        }

        protected bool IsAllMandatoryInfoFilledOut
        {
            get 
            { 
                // The dispense date is the only field checked; quantity and days supply may both
                // be empty.
                return DispenseDate.HasValue;
            }
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation requests are not supported by this view model, so any request type throws
            // with this type and the request name.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Same as above: being navigated to by request always throws instead of returning a
            // result.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}

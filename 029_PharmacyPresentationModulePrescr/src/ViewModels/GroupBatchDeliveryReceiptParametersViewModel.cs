/*
 * Holds the print parameters for a group batch delivery receipt: a date range, thermal-receipt or
 * label format, address type, number of copies and whether to leave out the receipt total.
 * SetGroupBatchDeliveryReceiptParametersData fills these fields from a saved contract, or applies
 * defaults, while the view model is marked inactive and loading.
 * GetDeliveryFormParametersDataContract turns the fields back into a contract and picks the
 * template type from the format flag. Each change to the start date, end date or copies raises an
 * event carrying the result of the mandatory check, and GetIsAllMandatoryInfoFilledOut returns the
 * same result on demand. IsLabelFormat stores nothing of its own and is always the negation of
 * IsThermalReceiptFormat.
 */
using Infrastructure.DataContract.Address;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.Globalization;
using System.Linq;


namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    #region GroupBatchDeliveryReceiptParametersViewModel
    /// <summary>
    /// ViewModel representing GroupBatchDeliveryReceiptParameters.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(ViewModelConverter<GroupBatchDeliveryReceiptParametersViewModel, IGroupBatchDeliveryReceiptParametersViewModel>))]
    public class GroupBatchDeliveryReceiptParametersViewModel : ContainerViewModel, IGroupBatchDeliveryReceiptParametersViewModel
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupBatchDeliveryReceiptParametersViewModel"/> class.
        /// </summary>
        public GroupBatchDeliveryReceiptParametersViewModel()
            : base(typeof(GroupBatchDeliveryReceiptParametersViewModel).Name)
        {
        }
        #endregion Constructor

        #region Properties

        #region StartDate
        private DateTime? _startDate;

        /// <summary>
        /// Gets or sets the StartDate.
        /// </summary>
        public DateTime? StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;

                this.RaisePropertyChanged(() => this.StartDate);
                // Runs after the change notification, so the published result already sees the new
                // date. The setter has no equality check, so assigning the same date again
                // publishes again.
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        #endregion StartDate

        #region EndDate
        private DateTime? _endDate;

        /// <summary>
        /// Gets or sets the EndDate.
        /// </summary>
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;

                this.RaisePropertyChanged(() => this.EndDate);
                // Feeds the same check as StartDate: an end before the start, for example a start
                // on the 5th and an end on the 4th, publishes false.
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        #endregion EndDate

        #region IsThermalReceiptFormat
        /// <summary>
        /// This is the only stored flag for the print format; IsLabelFormat reads its negation.
        /// </summary>
        private bool _isThermalReceiptFormat;

        /// <summary>
        /// Gets or sets the IsThermalReceiptFormat.
        /// </summary>
        public bool IsThermalReceiptFormat
        {
            get
            {
                return _isThermalReceiptFormat;
            }
            set
            {
                _isThermalReceiptFormat = value;

                // A format change does not rerun the mandatory check, because only the dates and
                // the copies count toward it.
                this.RaisePropertyChanged(() => this.IsThermalReceiptFormat);
            }
        }
        #endregion IsThermalReceiptFormat

        #region IsLabelFormat
        /// <summary>
        /// Gets or sets the IsLabelFormat.
        /// </summary>
        public bool IsLabelFormat
        {
            get
            {
                // There is no backing field. This is true exactly when the thermal format is off,
                // so the two format flags can never both be true.
                return !this.IsThermalReceiptFormat;
            }
            set
            {
                // Writes through IsThermalReceiptFormat so the single stored flag changes, then
                // notifies this derived property.
                this.IsThermalReceiptFormat = !value;

                this.RaisePropertyChanged(() => this.IsLabelFormat);
            }
        }
        #endregion IsLabelFormat

        #region AddressTypeOptions
        private ObservableConcurrentCollection<EnumViewModel<AddressType>> _addressTypeOptions;

        /// <summary>
        /// Gets or sets the AddressTypeOptions.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<AddressType>> AddressTypeOptions
        {
            get
            {
                // Built on the first read and kept afterwards, so OnLanguageChange can relocalize
                // the same items the view is bound to.
                if (_addressTypeOptions == null)
                {
                    // Items are ordered by their position in AddressTypeExtensions.OrderedList,
                    // not by enum value.
                    _addressTypeOptions = new ObservableConcurrentCollection<EnumViewModel<AddressType>>(EnumViewModel<AddressType>.GetItems().OrderBy(at => Infrastructure.DataContract.Address.AddressTypeExtensions.OrderedList.IndexOf(at.Value)));
                }
                return _addressTypeOptions;
            }
        }
        #endregion AddressTypeOptions

        #region SelectedAddressTypeOption
        private AddressType _selectedAddressTypeOption;

        /// <summary>
        /// Gets or sets the SelectedAddressTypeOption.
        /// </summary>
        public AddressType SelectedAddressTypeOption
        {
            get
            {
                return _selectedAddressTypeOption;
            }
            set
            {
                _selectedAddressTypeOption = value;

                this.RaisePropertyChanged(() => this.SelectedAddressTypeOption);
            }
        }
        #endregion SelectedAddressTypeOption

        #region NumberOfCopies
        /// <summary>
        /// Nullable so an empty input can be held. Null, or any value below 1, fails the mandatory
        /// check.
        /// </summary>
        private int? _numberOfCopies;

        /// <summary>
        /// Gets or sets the NumberOfCopies.
        /// </summary>
        public int? NumberOfCopies
        {
            get
            {
                return _numberOfCopies;
            }
            set
            {
                _numberOfCopies = value;

                this.RaisePropertyChanged(() => this.NumberOfCopies);
                // Copies take part in validation: with valid dates, 0 publishes false and 1
                // publishes true.
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        #endregion NumberOfCopies

        #region ExcludeTotal
        private bool _excludeTotal;

        /// <summary>
        /// Gets or sets the ExcludeTotal.
        /// </summary>
        public bool ExcludeTotal
        {
            get
            {
                return _excludeTotal;
            }
            set
            {
                _excludeTotal = value;

                this.RaisePropertyChanged(() => this.ExcludeTotal);
            }
        }
        #endregion ExcludeTotal
        #endregion Properties

        #region Methods

        #region SetGroupBatchDeliveryReceiptParametersData
        /// <summary>
        /// Sets the group's batch delivery receipt parameters data.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        public void SetGroupBatchDeliveryReceiptParametersData(DeliveryFormParametersDataContract dataContract)
        {
            // Active and Loading bracket the whole load and are restored only after Load returns,
            // with no try/finally, so an exception inside Load leaves them in their loading state.
            // Dirty flags are cleared before any value is assigned.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            // Load assigns through the public setters, so the mandatory-info event fires several
            // times while loading. The last event, from NumberOfCopies, reflects the fully loaded
            // dates and copies.
            Load(dataContract);

            Active = true;
            Loading = false;
        }
        #endregion SetGroupBatchDeliveryReceiptParametersData

        #region Load
        /// <summary>
        /// Loads the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        private void Load(DeliveryFormParametersDataContract parameters)
        {
            // A null contract, or one not flagged as a modification, takes the defaults branch.
            // Only a modification copies its saved values.
            if (parameters != null && parameters.IsModification)
            {
                // Only NONRXRECEIPTTHERMAL maps to thermal; any other template type loads as label
                // format. This matches GetDeliveryFormParametersDataContract, which writes
                // BATCHDELIVERYFORM for labels.
                IsThermalReceiptFormat = parameters.PrintingReceiptDeliveryParam.TemplateType == Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.NONRXRECEIPTTHERMAL;
                // Sets the same state again through IsLabelFormat so that its change notification
                // is raised too.
                IsLabelFormat = !IsThermalReceiptFormat;
                StartDate = parameters.PrintingReceiptDeliveryParam.StartDate;
                EndDate = parameters.PrintingReceiptDeliveryParam.EndDate;
                // A saved null address type falls back to Station, the same value a new form gets.
                SelectedAddressTypeOption = parameters.PrintingReceiptDeliveryParam.AddressType ?? AddressType.Station;

                NumberOfCopies = parameters.PrintingReceiptDeliveryParam.NumberOfCopies;
                ExcludeTotal = parameters.PrintingReceiptDeliveryParam.ExcludeReceiptTotal;
            }
            else
            {
                IsThermalReceiptFormat = true;
                IsLabelFormat = false;
                // Both dates default to the application work date, giving a one-day range that
                // passes the EndDate >= StartDate check.
                StartDate = ViewModelFactory.ApplicationContext.WorkDate;
                EndDate = ViewModelFactory.ApplicationContext.WorkDate;
                SelectedAddressTypeOption = AddressType.Station;
                // One copy by default, so a new form passes the mandatory check from the start.
                NumberOfCopies = 1;
                ExcludeTotal = false;
            }
        }
        #endregion Load

        #region GetDeliveryFormParametersDataContract
        /// <summary>
        /// Gets the delivery form parameters data contract.
        /// </summary>
        /// <returns>The data contract.</returns>
        public DeliveryFormParametersDataContract GetDeliveryFormParametersDataContract()
        {
            // Check GetIsAllMandatoryInfoFilledOut first, because NumberOfCopies.Value throws
            // InvalidOperationException when copies is null. WorkDate is read from the application
            // context at call time, not from the form.
            return new DeliveryFormParametersDataContract
            {
                PrintingReceiptDeliveryParam =
                new Pharmacy.DataContract.Printing.PrintingDeliveryFormParamDataContract(IsThermalReceiptFormat == true ? Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.NONRXRECEIPTTHERMAL // The thermal receipt
                                                                                                              : Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.BATCHDELIVERYFORM) // The label format
                {
                    StartDate = this.StartDate,
                    EndDate = this.EndDate,
                    AddressType = SelectedAddressTypeOption,
                    NumberOfCopies = NumberOfCopies.Value,
                    ExcludeReceiptTotal = ExcludeTotal,
                    WorkDate = ViewModelFactory.ApplicationContext.WorkDate
                }
            };
        }
        #endregion GetDeliveryFormParametersDataContract

        #region GetIsAllMandatoryInfoFilledOut
        /// <summary>
        /// Gets a value indicating whether [is all mandatory info filled out].
        /// </summary>
        /// <returns><c>true</c> if [is all mandatory info filled out]; otherwise, <c>false</c>.</returns>
        public bool GetIsAllMandatoryInfoFilledOut()
        {
            // Public wrapper so the parent can ask for the same result the event carries, without
            // waiting for the next change.
            return IsAllMandatoryInfoFilledOut;
        }
        #endregion GetIsAllMandatoryInfoFilledOut

        #region RefreshGroupRaisePropertyChangedIsRequiredFieldVisible
        /// <summary>
        /// Refreshes the group raise property changed is required field visible.
        /// </summary>
        /// <param name="isRequiredVisible">if set to <c>true</c> [is required visible].</param>
        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredVisible)
        {
            // Only forwards the flag; it does not rerun the mandatory check.
            IsRequiredFieldVisible = isRequiredVisible;
        }
        #endregion RefreshGroupRaisePropertyChangedIsRequiredFieldVisible

        #region IsAllMandatoryInfoFilledOut
        /// <summary>
        /// Gets a value indicating whether this instance is all mandatory info filled out.
        /// </summary>
        /// <value><c>true</c> if this instance is all mandatory info filled out; otherwise, <c>false</c>.</value>
        private bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                // The nested checks fall through to false at the first missing value. Example:
                // start and end on the same day with 2 copies gives true, and the same dates with
                // 0 copies give false.
                if (StartDate.HasValue == true)
                {
                    if (EndDate.HasValue == true)
                    {
                        // This compares full DateTime values, so time of day counts: an end
                        // earlier in the same day than the start fails.
                        if (EndDate.Value >= StartDate.Value)
                        {
                            if (NumberOfCopies.HasValue == true)
                            {
                                return (NumberOfCopies.Value > 0);
                            }
                        }
                    }
                }
                return false;
            }
        }
        #endregion IsAllMandatoryInfoFilledOut

        #region CheckIsAllMandatoryInfoFilledOut
        /// <summary>
        /// Checks if all mandatory fields are filled
        /// </summary>
        private void CheckIsAllMandatoryInfoFilledOut()
        {
            // Notify parent view model that mandatory information changed
            this.Raise(new GroupBatchDeliveryReceiptParametersViewModelEvent.PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
        }
        #endregion CheckIsAllMandatoryInfoFilledOut

        #region OnLanguageChange
        /// <summary>
        /// On language change event
        /// </summary>
        /// <param name="culture"></param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Base handling runs first, then the cached address options are relocalized in place.
            // Reading AddressTypeOptions builds the list here if it was never shown.
            base.OnLanguageChange(culture);

            EnumViewModel<AddressType>.RefreshLocalization(AddressTypeOptions);
        }
        #endregion OnLanguageChange

        #endregion Methods
    }
    #endregion GroupBatchDeliveryReceiptParametersViewModel
}

/*
 * Holds the print parameters for a group batch detailed prescription list: a date range with a
 * quick-filter selector, which prescription kinds and states to include, whether to show every
 * dispense, and the grouping and sorting choices. SetGroupBatchDetailedRxListParametersData fills
 * the fields from a saved contract or applies defaults. RefreshGroupGetDetailedRxListParameters
 * writes the fields back into a PrintPrescriptionListParamDataContract for the PrescriptionList
 * template. The quick filter and the two dates keep each other in step: picking a filter
 * recomputes the dates, and editing a date switches the filter to Customized or All. Changes to
 * the dates, the filter or the regular, OTC and reference kinds publish an event saying whether at
 * least one of those three kinds is included, which is the only mandatory rule.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    #region GroupBatchDetailedRxListParametersViewModel
    /// <summary>
    /// ViewModel representing GroupBatchDetailedRxListParameters.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(ViewModelConverter<GroupBatchDetailedRxListParametersViewModel, IGroupBatchDetailedRxListParametersViewModel>))]
    public class GroupBatchDetailedRxListParametersViewModel : ContainerViewModel, IGroupBatchDetailedRxListParametersViewModel
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupBatchDetailedRxListParametersViewModel"/> class.
        /// </summary>
        public GroupBatchDetailedRxListParametersViewModel()
            : base(typeof(GroupBatchDetailedRxListParametersViewModel).Name)
        {
        }
        #endregion Constructor

        #region Properties

        #region QuickDateFilterList
        /// <summary>
        /// Gets the quick date filter list.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterList
        {
            get
            {
                // A new collection is built on every read, with Current left out of the choices.
                return new ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>(EnumViewModel<QuickDateFilter>.GetItems().Where(f => f.Value != QuickDateFilter.Current));
            }
        }
        #endregion QuickDateFilterList

        #region AllRxQuickDateFilterValue
        private QuickDateFilter _allRxQuickDateFilterValue;

        /// <summary>
        /// Gets or sets the AllRxQuickDateFilterValue.
        /// </summary>
        public QuickDateFilter AllRxQuickDateFilterValue
        {
            get
            {
                return _allRxQuickDateFilterValue;
            }
            set
            {
                // This guard ends the loop with the date setters. Those setters assign this
                // property, and assigning an unchanged filter returns here without recomputing the
                // dates.
                if (_allRxQuickDateFilterValue == value)
                {
                    return;
                }

                _allRxQuickDateFilterValue = value;
                this.RaisePropertyChanged(() => this.AllRxQuickDateFilterValue);

                // UpdateDateFilters writes the backing fields directly. Going through the
                // StartDate and EndDate setters would switch the filter back to Customized.
                // Example: picking LastWeek sets both fields, and the two notifications below then
                // refresh the view.
                UpdateDateFilters(AllRxQuickDateFilterValue);

                // These notifications are needed because the fields changed without their setters
                // running.
                this.RaisePropertyChanged(() => StartDate);
                this.RaisePropertyChanged(() => EndDate);
            }
        }
        #endregion AllRxQuickDateFilterValue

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
                // The guard skips republishing, and skips reclassifying the filter, when the
                // binding writes back an unchanged date.
                if (_startDate == value)
                {
                    return;
                }

                _startDate = value;
                this.RaisePropertyChanged(() => this.StartDate);
                // Any date edit reclassifies the filter: both dates null gives All, anything else
                // gives Customized. Example: editing StartDate while LastMonth is selected gives
                // Customized, and UpdateDateFilters leaves the typed dates alone. Clearing both
                // gives All, whose branch sets both to null again. If the filter is already
                // Customized, the filter setter returns early.
                AllRxQuickDateFilterValue = (StartDate == null && EndDate == null) ? QuickDateFilter.All : QuickDateFilter.Customized;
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
                if (_endDate == value)
                {
                    return;
                }

                _endDate = value;
                this.RaisePropertyChanged(() => this.EndDate);
                // Same reclassification as StartDate. Clearing only the end date still gives
                // Customized while StartDate holds a value.
                AllRxQuickDateFilterValue = (StartDate == null && EndDate == null) ? QuickDateFilter.All : QuickDateFilter.Customized;
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        #endregion EndDate

        #region DisplayAllDispenses

        /// <summary>
        /// Sent to the contract inverted, as OnlyLastPrescriptionService.
        /// </summary>
        private bool _displayAllDispenses;

        /// <summary>
        /// Gets or sets the DisplayAllDispenses.
        /// </summary>
        public bool DisplayAllDispenses
        {
            get
            {
                return _displayAllDispenses;
            }
            set
            {
                if (_displayAllDispenses == value)
                {
                    return;
                }

                _displayAllDispenses = value;

                this.RaisePropertyChanged(() => this.DisplayAllDispenses);
            }
        }
        #endregion DisplayAllDispenses

        #region IncludeRegularRx
        private bool _includeRegularRx;

        /// <summary>
        /// Gets or sets the IncludeRegularRx.
        /// </summary>
        public bool IncludeRegularRx
        {
            get
            {
                return _includeRegularRx;
            }
            set
            {
                if (_includeRegularRx == value)
                {
                    return;
                }

                _includeRegularRx = value;

                this.RaisePropertyChanged(() => this.IncludeRegularRx);
                // AtLeastOneAttributeSelected has no setter, so each of the three kinds it reads
                // raises its notification by hand.
                this.RaisePropertyChanged(() => this.AtLeastOneAttributeSelected);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        #endregion IncludeRegularRx

        #region IncludeOtc
        private bool _includeOtc;

        /// <summary>
        /// Gets or sets the IncludeOtc.
        /// </summary>
        public bool IncludeOtc
        {
            get
            {
                return _includeOtc;
            }
            set
            {
                if (_includeOtc == value)
                {
                    return;
                }

                _includeOtc = value;

                this.RaisePropertyChanged(() => this.IncludeOtc);
                this.RaisePropertyChanged(() => this.AtLeastOneAttributeSelected);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        #endregion IncludeOtc

        #region IncludeReferenceRx
        private bool _includeReferenceRx;

        /// <summary>
        /// Gets or sets the IncludeReferenceRx.
        /// </summary>
        public bool IncludeReferenceRx
        {
            get
            {
                return _includeReferenceRx;
            }
            set
            {
                if (_includeReferenceRx == value)
                {
                    return;
                }

                _includeReferenceRx = value;

                this.RaisePropertyChanged(() => this.IncludeReferenceRx);
                this.RaisePropertyChanged(() => this.AtLeastOneAttributeSelected);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        #endregion IncludeReferenceRx

        #region AtLeastOneAttributeSelected
        /// <summary>
        /// Gets a value indicating whether at least one prescription kind is selected.
        /// </summary>
        /// <value><c>true</c> if at least one prescription kind is selected; otherwise, <c>false</c>.</value>
        public bool AtLeastOneAttributeSelected
        {
            get
            {
                // Only regular, OTC and reference prescriptions count here. Deferred, stopped and
                // PRN only narrow the list, so their setters neither notify this property nor
                // publish.
                return (IncludeRegularRx == true || IncludeOtc == true || IncludeReferenceRx == true);
            }
        }
        #endregion AtLeastOneAttributeSelected

        #region IncludeDeferredRx
        private bool _includeDeferredRx;

        /// <summary>
        /// Gets or sets the IncludeDeferredRx.
        /// </summary>
        public bool IncludeDeferredRx
        {
            get
            {
                return _includeDeferredRx;
            }
            set
            {
                if (_includeDeferredRx == value)
                {
                    return;
                }

                _includeDeferredRx = value;

                this.RaisePropertyChanged(() => this.IncludeDeferredRx);
            }
        }
        #endregion IncludeDeferredRx

        #region IncludeStoppedRx
        private bool _includeStoppedRx;

        /// <summary>
        /// Gets or sets the IncludeStoppedRx.
        /// </summary>
        public bool IncludeStoppedRx
        {
            get
            {
                return _includeStoppedRx;
            }
            set
            {
                if (_includeStoppedRx == value)
                {
                    return;
                }

                _includeStoppedRx = value;

                this.RaisePropertyChanged(() => this.IncludeStoppedRx);
            }
        }
        #endregion IncludeStoppedRx

        #region IncludePrn
        private bool _includePrn;

        /// <summary>
        /// Gets or sets the IncludePrn.
        /// </summary>
        public bool IncludePrn
        {
            get
            {
                return _includePrn;
            }
            set
            {
                if (_includePrn == value)
                {
                    return;
                }

                _includePrn = value;

                this.RaisePropertyChanged(() => this.IncludePrn);
            }
        }
        #endregion IncludePrn

        #region DetailedRxListGroupingOptionList
        /// <summary>
        /// Gets the DetailedRxListGroupingOptionList.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<DetailedRxListGroupingOption>> DetailedRxListGroupingOptionList
        {
            get
            {
                // Rebuilt on each read and holds every member of the enum, unlike
                // QuickDateFilterList, which drops one.
                return new ObservableConcurrentCollection<EnumViewModel<DetailedRxListGroupingOption>>(EnumViewModel<DetailedRxListGroupingOption>.GetItems());
            }
        }
        #endregion DetailedRxListGroupingOptionList

        #region DetailedRxListGroupingOptionValue
        private DetailedRxListGroupingOption _detailedRxListGroupingOptionValue;

        /// <summary>
        /// Gets or sets the DetailedRxListGroupingOptionValue.
        /// </summary>
        public DetailedRxListGroupingOption DetailedRxListGroupingOptionValue
        {
            get
            {
                return _detailedRxListGroupingOptionValue;
            }
            set
            {
                if (_detailedRxListGroupingOptionValue == value)
                {
                    return;
                }

                _detailedRxListGroupingOptionValue = value;
                this.RaisePropertyChanged(() => this.DetailedRxListGroupingOptionValue);
            }
        }
        #endregion DetailedRxListGroupingOptionValue

        #region DetailedRxListSortingOptionList
        /// <summary>
        /// Gets the DetailedRxListSortingOptionList.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<DetailedRxListSortingOption>> DetailedRxListSortingOptionList
        {
            get
            {
                // Same pattern: every DetailedRxListSortingOption member, rebuilt on each read.
                return new ObservableConcurrentCollection<EnumViewModel<DetailedRxListSortingOption>>(EnumViewModel<DetailedRxListSortingOption>.GetItems());
            }
        }
        #endregion DetailedRxListSortingOptionList

        #region DetailedRxListSortingOptionValue
        private DetailedRxListSortingOption _detailedRxListSortingOptionValue;

        /// <summary>
        /// Gets or sets the DetailedRxListSortingOptionValue.
        /// </summary>
        public DetailedRxListSortingOption DetailedRxListSortingOptionValue
        {
            get
            {
                return _detailedRxListSortingOptionValue;
            }
            set
            {
                if (_detailedRxListSortingOptionValue == value)
                {
                    return;
                }

                _detailedRxListSortingOptionValue = value;
                this.RaisePropertyChanged(() => this.DetailedRxListSortingOptionValue);
            }
        }
        #endregion DetailedRxListSortingOptionValue

        #region IsRequiredFieldVisible
        private bool _isRequiredFieldVisible;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is required field visible.
        /// </summary>
        /// <value><c>true</c> if this instance is required field visible; otherwise, <c>false</c>.</value>
        public bool IsRequiredFieldVisible
        {
            get
            {
                return _isRequiredFieldVisible;
            }
            set
            {
                // No equality guard, so every assignment raises the notification, even when the
                // value is unchanged.
                _isRequiredFieldVisible = value;

                this.RaisePropertyChanged(() => this.IsRequiredFieldVisible);
            }
        }
        #endregion IsRequiredFieldVisible
        #endregion Properties

        #region Methods
        #region SetGroupBatchDetailedRxListParametersData
        /// <summary>
        /// Sets the group detailed rx list data.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        public void SetGroupBatchDetailedRxListParametersData(DetailedRxListParametersDataContract dataContract)
        {
            // Active and Loading bracket the load and are restored only after all fields are set.
            // An exception in between leaves them in their loading state.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            // Saved values are restored only for a modification; a null contract or a new one
            // takes the defaults below.
            if (dataContract != null && dataContract.IsModification == true)
            {
                // The quick filter is not restored directly; the date setters derive it. Example:
                // a saved range with both dates set gives Customized. Saved null dates give All
                // once the second setter runs, because the first setter still compares against the
                // end date held from before.
                StartDate = dataContract.PrintPrescriptionListParam.StartDate;
                EndDate = dataContract.PrintPrescriptionListParam.EndDate;

                // Stored as the inverse of OnlyLastPrescriptionService, matching the inversion in
                // RefreshGroupGetDetailedRxListParameters.
                DisplayAllDispenses = !dataContract.PrintPrescriptionListParam.OnlyLastPrescriptionService;

                // IncludeSignedAndVerbal maps to IncludeRegularRx, and the other kinds map by
                // name. Each setter whose value actually changes republishes the mandatory state.
                IncludeRegularRx = dataContract.PrintPrescriptionListParam.IncludeSignedAndVerbal;
                IncludeOtc = dataContract.PrintPrescriptionListParam.IncludeOtc;
                IncludeReferenceRx = dataContract.PrintPrescriptionListParam.IncludeReference;
                IncludeDeferredRx = dataContract.PrintPrescriptionListParam.IncludeDeferred;
                IncludeStoppedRx = dataContract.PrintPrescriptionListParam.IncludeStopped;
                IncludePrn = dataContract.PrintPrescriptionListParam.IncludePrn;

                DetailedRxListGroupingOptionValue = dataContract.PrintPrescriptionListParam.DetailedRxListGroupingOptionValue;
                DetailedRxListSortingOptionValue = dataContract.PrintPrescriptionListParam.DetailedRxListSortingOptionValue;
            }
            else
            {
                // Picking LastYear fills both dates through UpdateDateFilters: the range ends
                // today at midnight and starts one year back at the current time. If the filter
                // already holds LastYear, the setter returns early and the current dates are kept.
                AllRxQuickDateFilterValue = QuickDateFilter.LastYear;

                DisplayAllDispenses = true;

                // Regular prescriptions are on by default, so a new form starts with the mandatory
                // rule satisfied.
                IncludeRegularRx = true;
                IncludeOtc = false;
                IncludeReferenceRx = false;
                IncludeDeferredRx = false;
                IncludeStoppedRx = false;
                IncludePrn = false;

                DetailedRxListGroupingOptionValue = DetailedRxListGroupingOption.GroupByPatient;
                DetailedRxListSortingOptionValue = DetailedRxListSortingOption.RxNumber;
            }

            Active = true;
            Loading = false;
        }
        #endregion SetGroupBatchDetailedRxListParametersData

        #region IsAllMandatoryInfoFilledOut
        /// <summary>
        /// Gets a value indicating whether this instance is all mandatory info filled out.
        /// </summary>
        /// <value><c>true</c> if this instance is all mandatory info filled out; otherwise, <c>false</c>.</value>
        private bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                // Dates are optional here, since null dates mean All, so only the prescription
                // kinds are checked. Example: only OTC ticked gives true; all three unticked gives
                // false.
                return AtLeastOneAttributeSelected;
            }
        }
        #endregion IsAllMandatoryInfoFilledOut

        #region GetIsAllMandatoryInfoFilledOut
        /// <summary>
        /// Gets a value indicating whether [is all mandatory info filled out].
        /// </summary>
        /// <returns><c>true</c> if [is all mandatory info filled out]; otherwise, <c>false</c>.</returns>
        public bool GetIsAllMandatoryInfoFilledOut()
        {
            // Public wrapper so the parent can poll the same result the event carries.
            return IsAllMandatoryInfoFilledOut;
        }
        #endregion GetIsAllMandatoryInfoFilledOut

        #region RefreshGroupGetDetailedRxListParameters
        /// <summary>
        /// Refreshes the group get detailed rx list parameters.
        /// </summary>
        /// <returns>DetailedRxListParametersDataContract</returns>
        public DetailedRxListParametersDataContract RefreshGroupGetDetailedRxListParameters()
        {
            // The template is fixed to PrescriptionList and IsRxToPrintBasedOnRxSelection is false
            // in every contract built here. StartDate and EndDate may be null when the filter is
            // All.
            return new DetailedRxListParametersDataContract
            {
                PrintPrescriptionListParam = new PrintPrescriptionListParamDataContract
                {
                    TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.PrescriptionList,
                    IsRxToPrintBasedOnRxSelection = false,
                    StartDate = StartDate,
                    EndDate = EndDate,

                    OnlyLastPrescriptionService = !DisplayAllDispenses,

                    IncludeSignedAndVerbal = IncludeRegularRx,
                    IncludeOtc = IncludeOtc,
                    IncludeReference = IncludeReferenceRx,
                    IncludeDeferred = IncludeDeferredRx,
                    IncludeStopped = IncludeStoppedRx,
                    IncludePrn = IncludePrn,

                    DetailedRxListGroupingOptionValue = DetailedRxListGroupingOptionValue,
                    DetailedRxListSortingOptionValue = DetailedRxListSortingOptionValue
                }
            };
        }
        #endregion RefreshGroupGetDetailedRxListParameters

        #region RefreshGroupRaisePropertyChangedIsRequiredFieldVisible
        /// <summary>
        /// Refreshes the group raise property changed is required field visible.
        /// </summary>
        /// <param name="isRequiredFieldVisible">if set to <c>true</c> [is required field visible].</param>
        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredFieldVisible)
        {
            // Only forwards the flag; the mandatory check is not rerun.
            IsRequiredFieldVisible = isRequiredFieldVisible;
        }
        #endregion RefreshGroupRaisePropertyChangedIsRequiredFieldVisible

        #region CheckIsAllMandatoryInfoFilledOut
        /// <summary>
        /// Checks if all mandatory fields are filled
        /// </summary>
        private void CheckIsAllMandatoryInfoFilledOut()
        {
            // Notify parent view model that mandatory information changed
            this.Raise(new GroupBatchDetailedRxListParametersViewModelEvent.PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
        }
        #endregion CheckIsAllMandatoryInfoFilledOut

        #region UpdateDateFilters
        /// <summary>
        /// Updates the date filters based on the selected option.
        /// </summary>
        /// <param name="quickDateFilterValue">The QuickDateFilterValue.</param>
        private void UpdateDateFilters(Infrastructure.DataContract.Enum.QuickDateFilter quickDateFilterValue)
        {
            // Recomputes the date fields from the chosen preset, writing the fields directly so
            // the setters' reclassification does not fire. The caller raises the date
            // notifications afterwards.
            switch (quickDateFilterValue)
            {
                case QuickDateFilter.All:
                    _endDate = null;
                    _startDate = null;
                    break;

                case QuickDateFilter.LastWeek:
                    // The end date is today at midnight, but the start date keeps the current time
                    // of day. For example, LastWeek chosen at 15:30 on the 10th gives a start of the
                    // 3rd at 15:30 and an end of the 10th at 00:00.
                    _endDate = DateTime.Today;
                    _startDate = DateTime.Now.AddDays(-7);
                    break;

                case QuickDateFilter.Last2Weeks:
                    _endDate = DateTime.Today;
                    _startDate = DateTime.Now.AddDays(-14);
                    break;

                case QuickDateFilter.LastMonth:
                    _endDate = DateTime.Today;
                    // AddMonths clamps to the last valid day: LastMonth picked on the 31st, when
                    // the previous month has 30 days, starts on that month's 30th.
                    _startDate = DateTime.Now.AddMonths(-1);
                    break;

                case QuickDateFilter.Last3Months:
                    _endDate = DateTime.Today;
                    _startDate = DateTime.Now.AddMonths(-3);
                    break;

                case QuickDateFilter.Last6Months:
                    _endDate = DateTime.Today;
                    _startDate = DateTime.Now.AddMonths(-6);
                    break;

                case QuickDateFilter.LastYear:
                    _endDate = DateTime.Today;
                    // AddYears clamps the same way: LastYear picked on 29 February starts on 28
                    // February of the previous year.
                    _startDate = DateTime.Now.AddYears(-1);
                    break;

                // Customized keeps whatever dates were typed. This branch runs when a date edit
                // moves the filter away from a preset.
                case QuickDateFilter.Customized:
                    break;

                // Any value not listed above clears both dates, the same as All.
                default:
                    _endDate = null;
                    _startDate = null;
                    break;
            }

            // Publishes even though dates do not change the mandatory result here, so the parent
            // is refreshed after every filter change.
            CheckIsAllMandatoryInfoFilledOut();
        }
        #endregion UpdateDateFilters
        #endregion Methods
    }
    #endregion GroupBatchDetailedRxListParametersViewModel
}

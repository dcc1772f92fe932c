using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container.Event.Prescription;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{

    /// <summary>
    /// This view model manages the search criteria in the DisPrescriptionList. There is one instance of this
    /// view model for each prescription list.
    /// </summary>
    public class PrescriptionListSearchCriteriaViewModelAB : PrescriptionListSearchCriteriaViewModel
    {
        #region InstanceVariables

        /// <summary>
        /// Alberta panel. The status, date and Rx number fields are set directly by
        /// SetUiParametersFromContext, which then raises one batch of notifications.
        /// </summary>
        private bool _isActiveChecked;
        private bool _isAbortedChecked;
        private bool _isSuspendedChecked;
        private bool _isCompletedChecked;
        private bool _isDateChecked;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private string _rxDisNumber;
        private bool _isRxNumberEmpty;
        /// <summary>
        /// Upper limit, in months, for the configured default date range.
        /// </summary>
        private const int MaximumDefaultDateRange = 6;

 
        #endregion

        #region Contructor

        public PrescriptionListSearchCriteriaViewModelAB(Func<IDisPrescriptionHelper> disPrescriptionHelperFactory,Func<IWorkflowClientController> workflowClientController): base (disPrescriptionHelperFactory, workflowClientController)
        {

            if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Alberta)
            {
                RegisterEventsForProvince();
            }
            IsRxNumberEmpty = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Is the active prescription check box checked
        /// </summary>
        public bool IsActiveChecked
        {
            get
            {
                return _isActiveChecked;
            }
            set
            {
                _isActiveChecked = value;
            }
        }

        /// <summary>
        /// Is the aborted prescription check box checked
        /// </summary>
        public bool IsAbortedChecked
        {
            get
            {
                return _isAbortedChecked;
            }
            set
            {
                _isAbortedChecked = value;
            }
        }

        /// <summary>
        /// Is the suspended check box checked
        /// </summary>
        public bool IsSuspendedChecked
        {
            get
            {
                return _isSuspendedChecked;
            }
            set
            {
                _isSuspendedChecked = value;
            }
        }


        /// <summary>
        /// Is the completed prescription check box checked
        /// </summary>
        public bool IsCompletedChecked
        {
            get
            {
                return _isCompletedChecked;
            }
            set
            {
                _isCompletedChecked = value;
                if (_isCompletedChecked)
                {
                    // Checking Completed forces the date filter on. Unchecking it leaves the date
                    // filter as it is.
                    IsDateChecked = true;
                    RaisePropertyChanged(() => IsDateChecked);
                }
            }
        }

        /// <summary>
        /// Is the status filter available, that is, is at least one status filter checked
        /// </summary>
        public bool IsStatusAvailable
        {
            get { return (IsActiveChecked || IsAbortedChecked || IsCompletedChecked || IsSuspendedChecked); }
        }

        /// <summary>
        /// Is the date filter checked.
        /// </summary>
        public bool IsDateChecked
        {
            get
            {
                return _isDateChecked;
            }
            set
            {
                _isDateChecked = value;
                RaisePropertyChanged(() => IsDateChecked);
                // Every change to the dates or the Rx number re-runs validation, so the warning
                // message always matches the current input.
                ValidateRegionFilter();
            }
        }

        /// <summary>
        /// Is the date filter available. Only available if both date filter checkbox is checked and both dates are filled
        /// </summary>
        public bool IsDateAvailable
        {
            get
            {
                if (IsDateChecked)
                {
                    return _startDate.HasValue && _endDate.HasValue;
                }
                return false;
            }
        }

        /// <summary>
        /// Non-inclusive start date for the prescription search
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
                ValidateRegionFilter();
            }
        }

        /// <summary>
        /// Non-inclusive end date for the prescription search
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
                ValidateRegionFilter();
            }
        }

        /// <summary>
        /// Visibility of the 6 month warning.  A warning is shown if the start date is more than 6 months before
        /// the end date, or the current date when there is no end date
        /// </summary>
        private bool SixMonthWarningVisibility { get; set; }

        /// <summary>
        /// Visibility of the date range warning.  A Warning is shown if the end date is before the start date
        /// </summary>
        private bool DateRangeWarningVisibility { get; set; }

        /// <summary>
        /// The message to be displayed in the filter when there are validation warnings
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Show the message in the view.  If true, Message must be set
        /// </summary>
        public bool MessageVisible { get; set; }


        /// <summary>
        /// Rx Dis number to perform a lookup of a series of prescriptions
        /// </summary>
        public string RxDisNumber
        {
            get
            {
                return _rxDisNumber;
            }
            set
            {
                _rxDisNumber = value;
                // The empty flag is derived here. Its own setter does not raise a notification, so
                // this setter raises it.
                _isRxNumberEmpty = string.IsNullOrEmpty(_rxDisNumber);
                ValidateRegionFilter();
                RaisePropertyChanged(() => IsRxNumberEmpty);
            }
        }

        /// <summary>
        /// Indicates whether the rx number has been provided
        /// </summary>
        public bool IsRxNumberEmpty
        {
            get
            {
                return _isRxNumberEmpty;
            }
            set
            {
                _isRxNumberEmpty = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates the search options.  There is one validation rule.  The start date must be previous to the 
        /// end date and within 6 months if it is an inclusive list
        /// </summary>
        /// <returns> True if the search parameters are valid</returns>
        protected override bool ValidateRegionFilter()
        {
            SixMonthWarningVisibility = false;
            DateRangeWarningVisibility = false;
            Message = string.Empty;
            MessageVisible = false;

            // When an Rx number is entered, the date warnings are skipped and the filter is always
            // valid.
            if (string.IsNullOrEmpty(_rxDisNumber))
            {
                if (_isDateChecked && _startDate.HasValue && _endDate.HasValue)
                {
                    // An end date earlier than the start date is the only rule that makes the
                    // filter invalid.
                    DateRangeWarningVisibility = _endDate.Value < _startDate.Value;
                    // Example: end date 2024-08-31 gives a limit of 2024-02-29. A start date of
                    // 2024-02-28 shows the six-month warning, but the filter stays valid.
                    DateTime sixMonthDate = _endDate.Value.AddMonths(-6).Date;
                    SixMonthWarningVisibility = _startDate.Value < sixMonthDate;
                    // When both warnings apply, the date range message takes priority.
                    Message = DateRangeWarningVisibility ? PrescriptionListSearchCriteriaAB.DateRangeWarning_Text : SixMonthWarningVisibility ? PrescriptionListSearchCriteriaAB.SixMonthWarning_Text : string.Empty;
                }
                else if (_isDateChecked && _startDate.HasValue)
                {
                    // With no end date, the six-month limit is measured from today, because
                    // BuildQueryParameters sends today as the end date.
                    SixMonthWarningVisibility = _startDate.Value < DateTime.Today.AddMonths(-6).Date;
                    Message = SixMonthWarningVisibility ? PrescriptionListSearchCriteriaAB.SixMonthWarning_Text : string.Empty;
                }
            }
            if (!string.IsNullOrEmpty(Message))
            {
                MessageVisible = true;
            }


            RaisePropertyChanged(() => MessageVisible);
            RaisePropertyChanged(() => Message);

            Boolean valid = !DateRangeWarningVisibility;

            // Publishes the result on every validation, including the ones triggered by property
            // setters.
            EventManager.Publish(new RegionFilterValidatedEvent(){IsFilterValid = valid});

            return valid;
        }


        /// <summary>
        /// Builds the query parameters using the information in the filters.  Dates are never sent with timezone
        /// information.
        /// </summary>
        /// <returns> A filled in DisMedicationProfileQueryDataContract</returns>
        protected override DisMedicationProfileQueryDataContract BuildQueryParameters()
        {
            DisMedicationProfileQueryDataContract queryParameters = new DisMedicationProfileQueryDataContract();

            if (IsDateChecked)
            {
                if (StartDate != null)
                {
                    // Unspecified dates are marked Local without changing their value. Dates that
                    // already have a kind are sent unchanged.
                    queryParameters.QueryDateStart = (StartDate.Value.Kind == DateTimeKind.Unspecified ? new DateTime?(DateTime.SpecifyKind(StartDate.Value, DateTimeKind.Local)) : StartDate.Value);
                }

                if (EndDate != null)
                {
                    queryParameters.QueryDateEnd = (EndDate.Value.Kind == DateTimeKind.Unspecified ? new DateTime?( DateTime.SpecifyKind(EndDate.Value,DateTimeKind.Local)) : EndDate.Value);
                }
                else if (StartDate != null)
                {
                    // A start date with no end date gets today as the end of the query.
                    queryParameters.QueryDateEnd = DateTime.Today;
                }
            }
            if (!string.IsNullOrEmpty(RxDisNumber))
            {
                queryParameters.TxDisNumber = RxDisNumber;
            }
            var statusFilters = new List<DisPrescriptionActionStatus>();
            if (IsActiveChecked)
            {
                statusFilters.Add(DisPrescriptionActionStatus.Active);
            }
            if (IsAbortedChecked)
            {
                statusFilters.Add(DisPrescriptionActionStatus.Aborted);
            }
            if (IsSuspendedChecked)
            {
                statusFilters.Add(DisPrescriptionActionStatus.Suspended);
            }
            if (IsCompletedChecked)
            {
                statusFilters.Add(DisPrescriptionActionStatus.Completed);
            }
            // When no status is checked, an empty array is sent rather than null.
            queryParameters.StatusFilters = statusFilters.ToArray();

            queryParameters.Patient = ViewModelFactory.ApplicationContext.ActivePatient;
            return queryParameters;
        }

        /// <summary>
        /// Using the query parameters set values in the user interface
        /// </summary>
        /// <param name="queryParameters"> Query parameters</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Should be refactored")]
        protected override void SetUiParametersFromContext(DisMedicationProfileQueryDataContract queryParameters)
        {
            // Set the default values
            _isDateChecked = false;
            _startDate = null;
            _endDate = null;
            _isActiveChecked = false;
            _isAbortedChecked = false;
            _isCompletedChecked = false;
            _isSuspendedChecked = false;
            _rxDisNumber = String.Empty;
            _isRxNumberEmpty = true;

            // A non-numeric setting makes Convert throw. A missing setting gives 0, so the range
            // collapses to today only. Larger values are capped at 6 months.
            int dateRange = Convert.ToInt32(ViewModelFactory.ApplicationContext.GetConfiguration<String>(ConfigurationProperty.DefaultSearchDateRange));

            if (dateRange > MaximumDefaultDateRange)
                dateRange = MaximumDefaultDateRange;
            
            // With no stored query, the default dates are filled in but the date checkbox stays
            // off, so the dates are not sent until the user checks it.
            if (queryParameters == null)
            {
                // There wasn't a query started use the default date range
                _startDate = DateTime.Today.AddMonths(-dateRange);
                _endDate = DateTime.Today;
            }
            else
            {
                if (!String.IsNullOrEmpty(queryParameters.TxDisNumber))
                {
                    _rxDisNumber = queryParameters.TxDisNumber;
                    _isRxNumberEmpty = false;
                }

                // Check for the dates
                if (queryParameters.QueryDateStart != null && queryParameters.QueryDateEnd != null)
                {
                    // There was a query already using dates as filters, use them!
                    _isDateChecked = true;
                    _startDate = queryParameters.QueryDateStart;
                    _endDate = queryParameters.QueryDateEnd;
                }
                else
                {
                    // There wasn't a query started use the default date range
                    _startDate = DateTime.Today.AddMonths(-dateRange);
                    _endDate = DateTime.Today;
                }


                // Check all the statuses in the query
                foreach (DisPrescriptionActionStatus status in queryParameters.StatusFilters.ToList())
                {
                    if (status == DisPrescriptionActionStatus.Active)
                    {
                        _isActiveChecked = true;
                    }
                    if (status == DisPrescriptionActionStatus.Aborted)
                    {
                        _isAbortedChecked = true;
                    }
                    if (status == DisPrescriptionActionStatus.Suspended)
                    {
                        _isSuspendedChecked = true;
                    }
                    if (status == DisPrescriptionActionStatus.Completed)
                    {
                        _isCompletedChecked = true;
                    }
                }
            }
            // Validation runs on the restored values before the bound properties are notified, so
            // the message and the fields refresh together.
            ValidateRegionFilter();
            RaisePropertyChanged(() => IsDateChecked);
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => IsActiveChecked);
            RaisePropertyChanged(() => IsAbortedChecked);
            RaisePropertyChanged(() => IsSuspendedChecked);
            RaisePropertyChanged(() => IsCompletedChecked);
            RaisePropertyChanged(() => RxDisNumber);
            RaisePropertyChanged(() => IsRxNumberEmpty);
        }

        #endregion

    }
}

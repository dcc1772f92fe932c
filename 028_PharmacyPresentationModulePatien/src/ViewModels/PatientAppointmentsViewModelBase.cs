/*
 * Backs a filtered, date-sorted grid of a patient's appointment summaries. The owner pushes the
 * full array through SetCurrentAppointments. That method keeps the array as the unfiltered source,
 * can reset the date range from configuration, and then rebuilds the grid from a filtered copy.
 * Changing either date bound later rebuilds the grid on its own, except while SetDefaultFilters
 * runs; there the _isLoading flag holds back the refresh. Add and delete are passed to
 * PatientComposite, which must be assigned before either command runs. Data never arrives through
 * navigation, because OnNavigatedTo always throws.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Agenda;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof (ViewModelConverter<PatientAppointmentsViewModel, IPatientAppointmentsViewModel>))]
    public abstract class PatientAppointmentsViewModelBase<TDataModel> : GridViewModelNoEditor<TDataModel, AppointmentSummaryDataContract>, IPatientAppointmentsViewModel where TDataModel : class, IPatientAppointmentsGridViewItemModel
    {
        private bool _isAppointmentsTabVisible;
        private ListCollectionView _itemCollection;
        private bool _isLoading;
        private DateTime? _selectedDateFrom;
        private DateTime? _selectedDateTo;
        private AppointmentSummaryDataContract[] _unfilteredAppointmentsCollectionDataContract;

        /// <summary>
        /// The base receives the name of PatientAppointmentsViewModel, even when the instance is
        /// another subclass.
        /// </summary>
        public PatientAppointmentsViewModelBase() : base(typeof(PatientAppointmentsViewModel).Name)
        {
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete, CanDelete);
        }

        public IPatientDetailCompositeViewModel PatientComposite { get; set; }

        /// <summary>
        /// Every navigation request is accepted here, but the OnNavigatedTo override below rejects
        /// it.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation-based loading always fails, so SetCurrentAppointments is the only way to
            // supply appointments.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void SetCurrentAppointments(AppointmentSummaryDataContract[] appointments, bool resetFilters)
        {
            // The tab shows only for a non-null, non-empty array, so both null and an empty array
            // hide it.
            IsAppointmentsTabVisible = appointments != null && appointments.Any();
            _unfilteredAppointmentsCollectionDataContract = appointments;
            // With resetFilters false, the user's current date range stays and is applied to the
            // new data.
            if (resetFilters)
            {
                SetDefaultFilters();
            }
            RefreshCollection();
        }

        public override TDataModel CurrentItem
        {
            get { return base.CurrentItem; }
            set
            {
                // Raising this lets the bound delete control re-run CanDelete whenever the
                // selection changes.
                base.CurrentItem = value;
                (DeleteCommand as DelegateCommand).RaiseCanExecuteChanged();
            }
        }

        public bool IsAppointmentsTabVisible
        {
            get { return _isAppointmentsTabVisible; }
            set
            {
                _isAppointmentsTabVisible = value;
                RaisePropertyChanged(() => IsAppointmentsTabVisible);
            }
        }

        public ListCollectionView ItemCollection
        {
            get 
            {
                // Created lazily, once, over the base Binding, so later grid updates reach the
                // same view instance.
                return _itemCollection ?? (_itemCollection = new ListCollectionView(Binding));
            }
        }

        private void SetDefaultFilters()        
        {
            // Holding this flag stops each date setter from refreshing, so setting two bounds
            // triggers no refresh here. SetCurrentAppointments then refreshes once.
            _isLoading = true;            
            if (CanFilterAppointments)
            {
                var daysInPast = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.DaysToDisplayPatientAppointmentsInPast);
                var daysInFuture = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.DaysToDisplayPatientAppointmentsInFuture);
                // Each configured value is clamped to 0–365 days. For example, a past value of 400
                // and a future value of -5 give a range from today minus 365 days to today.
                if (daysInPast > 365)
                {
                    daysInPast = 365;
                }
                if (daysInPast < 0)
                {
                    daysInPast = 0;
                }
                if (daysInFuture > 365)
                {
                    daysInFuture = 365;
                }
                if (daysInFuture < 0)
                {
                    daysInFuture = 0;
                }
                var dateFrom = DateTime.Today;
                dateFrom = dateFrom.AddDays(-daysInPast);
                SelectedDateFrom = dateFrom.Date;
                dateFrom = DateTime.Today;
                dateFrom = dateFrom.AddDays(daysInFuture);
                SelectedDateTo = dateFrom.Date;
            }
            else
            {
                // Clearing both bounds turns off date filtering entirely in
                // GetFilteredAppointmentList.
                SelectedDateFrom = null;
                SelectedDateTo = null;
            }
            _isLoading = false;            
        }

        public DateTime? SelectedDateFrom
        {
            get { return _selectedDateFrom; }
            set
            {
                _selectedDateFrom = value;
                RaisePropertyChanged(() => SelectedDateFrom);
                if (!_isLoading)
                {
                    RefreshCollection();
                }
            }
        }

        public DateTime? SelectedDateTo
        {
            get { return _selectedDateTo; }
            set
            {
                _selectedDateTo = value;
                RaisePropertyChanged(() => SelectedDateTo);
                if (!_isLoading)
                {
                    RefreshCollection();
                }
            }
        }

        public virtual ICommand AddCommand { get; set; }

        public virtual ICommand DeleteCommand { get; set; }

        private void Add()
        {
            PatientComposite.CreateAppointment();
        }

        private void Delete()
        {
            // A null selection does nothing, even though CanDelete should already keep the command
            // disabled then.
            if (CurrentItem == null)
            {
                return;
            }

            PatientComposite.DeleteAppointment(GetDataContract(CurrentItem));
        }

        public bool CanDelete()
        {
            // Appointments with a non-blank RecurrencePattern cannot be deleted from this grid.
            return CurrentItem != null && string.IsNullOrWhiteSpace(GetDataContract(CurrentItem).RecurrencePattern);
        }

        private void RefreshCollection()
        {
            AssignCollection(GetFilteredAppointmentList(), false);
            RaisePropertyChanged(() => ItemCollection);
        }

        private AppointmentSummaryDataContract[] GetFilteredAppointmentList()
        {
            // Working on a new list means RemoveAll never alters the stored unfiltered array.
            var result = new System.Collections.Generic.List<AppointmentSummaryDataContract>();

            if (_unfilteredAppointmentsCollectionDataContract != null)
            {                   
                result.AddRange(_unfilteredAppointmentsCollectionDataContract);
            }

            if (SelectedDateFrom.HasValue)
            {
                // The lower bound is compared against the full start date-time. Default bounds are
                // at midnight, so anything starting on the From day is kept.
                result.RemoveAll(a => SelectedDateFrom.Value > a.StartDate);                    
            }

            if (SelectedDateTo.HasValue)
            {
                // Only the date part of EndDate is compared. With To set to 10 June, an
                // appointment ending at 15:00 on 10 June is kept, while one ending on 11 June is
                // removed.
                result.RemoveAll(a => SelectedDateTo.Value < a.EndDate.Date);
            }                
            // Results are ordered by ascending start, whatever order the input array had.
            return result.OrderBy(a => a.StartDate).ToArray();
        }

        /// <summary>
        /// Subclasses can override this to return false, which makes SetDefaultFilters clear both
        /// bounds instead of reading configuration.
        /// </summary>
        public virtual bool CanFilterAppointments
        {
            get { return true; }
        }
    }
}

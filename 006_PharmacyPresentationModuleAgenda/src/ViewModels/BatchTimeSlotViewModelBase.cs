/*
 * Shares the date range, weekday and time window inputs and the save and cancel commands among the
 * batch time-slot forms, leaving the concrete checks and actions to derived classes through
 * abstract members. Every input setter, and any change on a weekday item, re-raises HasWarnings
 * and WarningMessages and re-evaluates SaveCommand, so the button state follows the derived
 * GetWarningMessages. The two date setters also keep an error on EndDate while the range is
 * reversed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public abstract class BatchTimeSlotViewModelBase : ContainerViewModel
    {
        private DateTime? _startDate;
        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                // ValidateDateRange runs before the notifications so HasErrors is current when
                // SaveCommand re-queries its CanExecute.
                ValidateDateRange();
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private DateTime? _endDate;
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
                ValidateDateRange();
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableCollection<DayOfWeekViewModel> _daysOfWeek;
        public ObservableCollection<DayOfWeekViewModel> DaysOfWeek
        {
            get
            {
                // Created on first read; OnLanguageChange sets the field to null so the items are
                // rebuilt with texts in the new language.
                if (_daysOfWeek == null) { _daysOfWeek = new ObservableCollection<DayOfWeekViewModel>(ReadDaysOfWeek()); }
                return _daysOfWeek;
            }
        }

        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                RaisePropertyChanged(() => StartTime);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged(() => EndTime);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Recomputed on every read and never stored, so the setters only need to raise change
        /// notifications.
        /// </summary>
        public string WarningMessages
        {
            get { return GetWarningMessages(); }
        }

        public bool HasWarnings
        {
            // Whitespace-only messages count as no warning.
            get { return !string.IsNullOrWhiteSpace(WarningMessages); }
        }

        public DelegateCommand SaveCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }

        /// <summary>
        /// Set by derived classes; BatchDeleteTimeSlotViewModel renews it in ResetValues and
        /// compares it with completion events.
        /// </summary>
        protected Guid BatchOperationId { get; set; }

        protected abstract void SaveCommandExecute();
        protected abstract bool SaveCommandCanExecute();
        protected abstract void CancelCommandExecute();
        protected abstract bool CancelCommandCanExecute();
        protected abstract string GetWarningMessages();

        public BatchTimeSlotViewModelBase(string name)
            : base(name)
        {
            // Commands are created here, before any setter can run, because every input setter
            // calls SaveCommand.RaiseCanExecuteChanged.
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);

            // The inactive-application event calls CancelCommandExecute directly, without
            // consulting CancelCommandCanExecute.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
        }

        private IEnumerable<DayOfWeekViewModel> ReadDaysOfWeek()
        {
            // One item per EnumDayOfWeek value except All; the cast in CreateDayOfWeekViewModel
            // relies on each remaining value having the same number as the matching
            // System.DayOfWeek.
            var daysOfWeek = EnumHelper<EnumDayOfWeek>.GetValuesExcept(EnumDayOfWeek.All);
            return new List<DayOfWeekViewModel>(daysOfWeek.Select(CreateDayOfWeekViewModel));
        }

        private DayOfWeekViewModel CreateDayOfWeekViewModel(EnumDayOfWeek dayOfWeek)
        {
            var viewModel = GetViewModelFactory<DayOfWeekViewModel>().Value;
            viewModel.DayOfWeek = (DayOfWeek)dayOfWeek;
            viewModel.Text = EnumHelper.GetLocalizedText(dayOfWeek);
            // Any property change on a day, such as ticking it, re-runs the warning checks and
            // save state through this handler.
            viewModel.PropertyChanged += OnDayOfWeekViewModelPropertyChanged;

            return viewModel;
        }

        private void OnDayOfWeekViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => HasWarnings);
            RaisePropertyChanged(() => WarningMessages);
            SaveCommand.RaiseCanExecuteChanged();
        }

        private void ValidateDateRange()
        {
            var errorName = nameof(EndDate);
            // An end date before the start date is an error, for example a start on the 10th with
            // an end on the 9th; equal dates pass, and a missing date removes the error and leaves
            // it to the warnings.
            if (StartDate != null && EndDate != null && EndDate < StartDate)
                AddError(errorName, Resources.BatchCreateTimeSlotViewModel.EndDateMustBeMoreRecentThanStartDate);
            else
                RemoveError(errorName);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            _daysOfWeek = null;
            RaisePropertyChanged(() => DaysOfWeek);
        }
    }
}

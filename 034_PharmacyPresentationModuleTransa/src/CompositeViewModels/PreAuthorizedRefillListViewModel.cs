/*
 * Shows the enrolled pre-authorized refills of all patients as one row per refill and filters
 * those rows on the client. OnLoad starts an asynchronous read through the patient controller, and
 * its callback rebuilds the collection grouped by next-operation date and then by patient name.
 * ApplyFilters then sets IsVisible on each row from four filters: contacted state, a selected
 * date, a day horizon read from configuration, and text criteria that a one-second timer
 * debounces. A total-count event reloads the list when the view is visible, and an
 * update-contacted event is passed on to the controller. The row commands open the patient file or
 * consent popups through the workflow controller.
 */
#region Using Directives

using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.Enum;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Threading;

using PreAuthorizedRefillListViewModelResources = Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources.PreAuthorizedRefillListViewModel;

#endregion

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    // ReSharper disable once InconsistentNaming
    public class PreAuthorizedRefillListViewModel : CompositeViewModel
    {
        /// <summary>
        /// Debounces typing in Criteria: each change restarts the timer, so the filters run one
        /// second after the last keystroke. ApplyFilters stops the timer, so one burst of typing
        /// fires at most one tick. DispatcherTimer raises Tick on the dispatcher thread, so the
        /// bound rows are changed on the UI thread.
        /// </summary>
        private readonly DispatcherTimer _filterTimer;
        /// <summary>
        /// Lazy runs the injected factory only on first use and then reuses that controller
        /// instance for the life of this view model.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;
        protected IPatientModuleController PatientController => this._patientController.Value;

        /// <summary>
        /// Resolved lazily like the patient controller, on the first command that needs a workflow.
        /// </summary>
        private readonly Lazy<Workflow.IWorkflowClientController> _workflowClientControllerFactory;
        private Workflow.IWorkflowClientController WorkflowClientController => this._workflowClientControllerFactory.Value;

        private ObservableConcurrentCollection<PreAuthorizedRefillListItemPatientDetailViewModel> _preAuthorizedRefillCollection;
        private bool _isLoading;
        private string _criteria;
        /// <summary>
        /// Horizon in days from today. Rows whose next operation falls after today plus this many
        /// days are hidden by every filter combination.
        /// </summary>
        private int _preAuthorizedRefillDays;
        /// <summary>
        /// Null means no date filter. Any other value must equal a row's NextOperation exactly,
        /// including the time part.
        /// </summary>
        private DateTime? _selectedNextOperationFilter;
        private ContactedFilter _selectedContactedFilter;

        /// <summary>
        /// The configured day horizon is assigned through its property setter at the end. Because
        /// the field starts at zero, any non-zero value raises change notifications and runs
        /// ApplyFilters on the still-empty collection.
        /// </summary>
        public PreAuthorizedRefillListViewModel(Func<IPatientModuleController> patientController, Func<Workflow.IWorkflowClientController> workflowClientControllerFactory)
            : base(nameof(PreAuthorizedRefillListViewModel))
        {
            this._patientController = new Lazy<IPatientModuleController>(patientController);
            this._workflowClientControllerFactory = new Lazy<Workflow.IWorkflowClientController>(workflowClientControllerFactory);

            // Created stopped. It only starts when Criteria changes.
            this._filterTimer = new DispatcherTimer(DispatcherPriority.Normal)
            {
                Interval = TimeSpan.FromSeconds(1)
            };
            this._filterTimer.Tick += this.OnFilterTimerTriggered;

            this.PreAuthorizedRefillCollection = new ObservableConcurrentCollection<PreAuthorizedRefillListItemPatientDetailViewModel>();
            // Both subscriptions are made here, so events can arrive before OnLoad has filled the
            // collection.
            this.EventManager.Subscribe<UpdateNextContactedPreAuthorizedRefillEvent>(this.OnUpdateNextContactedPreAuthorizedRefillEvent);
            this.EventManager.Subscribe<PreAuthorizedRefillsTotalCountEvent>(this.OnPreAuthorizedRefillsTotalCountEvent);

            this.ViewCommand = new DelegateCommand<PreAuthorizedRefillListItemPatientDetailViewModel>(this.ViewCommandExecute);
            this.EditNextPreAuthorizedRefillCommand = new DelegateCommand<PreAuthorizedRefillListItemPatientDetailViewModel>(this.EditNextPreAuthorizedRefillCommandExecute);
            this.ExecuteNextPreAuthorizedRefillCommand = new DelegateCommand<PreAuthorizedRefillListItemPatientDetailViewModel>(this.ExecuteNextPreAuthorizedRefillCommandExecute);
            this.ApplyFilterCommand = new DelegateCommand(this.ApplyFilterCommandExecute);
            this.ResetFilterCommand = new DelegateCommand(this.ResetFilterCommandExecute);

            // Load configurations
            this.PreAuthorizedRefillDays = this.ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.PreAuthorizedRefillDays);
        }

        #region Properties

        /// <summary>
        /// Replaced only in the constructor. Each reload clears and refills this same instance, so
        /// bindings keep the same object.
        /// </summary>
        public ObservableConcurrentCollection<PreAuthorizedRefillListItemPatientDetailViewModel> PreAuthorizedRefillCollection
        {
            get => this._preAuthorizedRefillCollection;
            private set
            {
                this._preAuthorizedRefillCollection = value;
                this.RaisePropertyChanged(() => this.PreAuthorizedRefillCollection);
            }
        }

        #endregion
        #region Commands

        #region ApplyFilterCommand

        public DelegateCommand ApplyFilterCommand { get; }

        private void ApplyFilterCommandExecute()
        {
            this.ApplyFilters();
        }

        #endregion
        #region ResetFilterCommand

        public DelegateCommand ResetFilterCommand { get; private set; }

        /// <summary>
        /// Clears only the text criteria and leaves the contacted and date filters as they are. It
        /// writes the field directly and raises the notification itself, which bypasses the
        /// Criteria setter so the debounce timer is not restarted. The filters are then applied at
        /// once.
        /// </summary>
        private void ResetFilterCommandExecute()
        {
            this._criteria = string.Empty;
            this.RaisePropertyChanged(() => this.Criteria);
            this.ApplyFilters();
        }

        #endregion
        #region Filter Timer

        /// <summary>
        /// Runs when a second has passed without a new Criteria change.
        /// </summary>
        private void OnFilterTimerTriggered(object sender, EventArgs e)
        {
            this.ApplyFilters();
        }

        #endregion
        #region ViewCommand

        public DelegateCommand<PreAuthorizedRefillListItemPatientDetailViewModel> ViewCommand { get; private set; }

        private void ViewCommandExecute(PreAuthorizedRefillListItemPatientDetailViewModel item)
        {
            // Rows without a patient identifier are ignored, so no workflow is started for them.
            if (item == null
                || item.PatientUniqueId == Guid.Empty)
                return;

            // Opens the consultation file of the row's patient on its first tab.
            this.WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(item.PatientUniqueId, true, false, false, null, null, null)
            {
                PatientTabIndex = 0
            });
        }

        #endregion
        #region EditNextPreAuthorizedRefillCommand

        public DelegateCommand<PreAuthorizedRefillListItemPatientDetailViewModel> EditNextPreAuthorizedRefillCommand { get; private set; }

        private void EditNextPreAuthorizedRefillCommandExecute(PreAuthorizedRefillListItemPatientDetailViewModel item)
        {
            // Needs the row's patient, because the popup is keyed by the patient's UniqueId
            // together with the row's program identifier and auto-refill flag.
            if (item == null
                || item.Patient == null)
                return;

            PreAuthorizedRefillsHelper.ShowNextPreAuthorizedRefillEditorPopupWithConsent(this.EventManager, this.PatientController, this.WorkflowClientController, item.Patient.UniqueId, item.ProgramUniqueId, item.IsAutoRefill);
        }

        #endregion
        #region ExecuteNextPreAuthorizedRefillCommand

        public DelegateCommand<PreAuthorizedRefillListItemPatientDetailViewModel> ExecuteNextPreAuthorizedRefillCommand { get; private set; }

        private void ExecuteNextPreAuthorizedRefillCommandExecute(PreAuthorizedRefillListItemPatientDetailViewModel item)
        {
            // Same guard and arguments as the edit command, but the helper opens the confirmation
            // popup instead of the editor.
            if (item == null
                || item.Patient == null)
                return;

            PreAuthorizedRefillsHelper.ShowNextPreAuthorizedRefillConfirmationPopupWithConsent(this.EventManager, this.PatientController, this.WorkflowClientController, item.Patient.UniqueId, item.ProgramUniqueId, item.IsAutoRefill);
        }

        #endregion

        #endregion
        #region Methods

        /// <summary>
        /// Reloads the list each time the view model is loaded, after the base load logic has run.
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();
            this.LoadPreAuthorizedRefillList();
        }

        private void Refresh()
        {
            // A hidden view skips the reload here.
            if (this.Visible)
                this.LoadPreAuthorizedRefillList();
        }

        /// <summary>
        /// The event payload is ignored; the event only serves as a trigger to reload. Nothing
        /// happens unless the DashboardNextPreAuthorizedRefill experimental flag is set. The reload
        /// is sent to the UI thread because it changes the bound collection and properties.
        /// </summary>
        private void OnPreAuthorizedRefillsTotalCountEvent(PreAuthorizedRefillsTotalCountEvent e)
        {
            if (this.ViewModelFactory.ApplicationContext.GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule)
                    .HasFlag(ExperimentalModule.DashboardNextPreAuthorizedRefill))
                this.Dispatcher.LaunchInUiThread(() =>
                {
                    this.Refresh();
                });
        }

        private void LoadPreAuthorizedRefillList()
        {
            // IsLoading is reset in the callback, not here, because the read is asynchronous.
            this.IsLoading = true;

            #region Load PreAuthorizedRefillListItemPatientDetailViewModel

            // Requests only refills in the Enrolled status. The results arrive in
            // LoadPreAuthorizedRefillListCallback.
            this.PatientController.ReadAllPreAuthorizedRefillsForPatientsAsync(
                new ReadAllForPatientsParamDataContract
                {
                    PreAuthorizedRefillStatuses = new List<PreAuthorizedRefillStatus>() { PreAuthorizedRefillStatus.Enrolled }
                },
                this.LoadPreAuthorizedRefillListCallback);

            #endregion
        }

        private void LoadPreAuthorizedRefillListCallback(PreAuthorizedRefillsForPatientsDataContract preAuthorizedRefillPatient)
        {
            // Cleared first so that a reload replaces the rows instead of adding to them. A null
            // result or a null patient list leaves the collection empty.
            this.PreAuthorizedRefillCollection.Clear();

            if (preAuthorizedRefillPatient != null
                && preAuthorizedRefillPatient.PreAuthorizedRefillsForPatients != null)
            {
                // Distinct next-operation dates across all patients, in ascending order. Example:
                // patient A has refills on day 5 and day 12 and patient B has one on day 5, which
                // gives [5, 12].
                var nextOperationFilters = preAuthorizedRefillPatient.PreAuthorizedRefillsForPatients
                    .Where(p => p.PreAuthorizedRefills != null)
                    .SelectMany(p => p.PreAuthorizedRefills.Select(i => i.NextOperation))
                    .Distinct()
                    .OrderBy(n => n)
                    .ToList();

                var preAuthorizedRefillByPatient = new List<PreAuthorizedRefillListItemPatientDetailViewModel>();
                // Builds the rows date by date and, within each date, patient by patient sorted by
                // full name. With the example above the order is day 5 for A, day 5 for B, then
                // day 12 for A. A patient with two refills on the same date gets two rows.
                foreach (var nextOperation in nextOperationFilters)
                {
                    // Patients whose Patient is null are skipped entirely, so their refills never
                    // appear as rows.
                    foreach (var preAuthorizedRefillPatientCollection in preAuthorizedRefillPatient.PreAuthorizedRefillsForPatients
                        .Where(p => p.Patient != null && p.PreAuthorizedRefills != null && p.PreAuthorizedRefills.Any(r => r.NextOperation == nextOperation))
                        .OrderBy(p => p.Patient.FullName()))
                    {
                        if (preAuthorizedRefillPatientCollection.PreAuthorizedRefills == null)
                            continue;

                        foreach (var preAuthorizedRefill in preAuthorizedRefillPatientCollection.PreAuthorizedRefills.Where(r => r.NextOperation == nextOperation))
                        {
                            // The third argument is true when the patient is auto-refill only or
                            // has an active consent. The fourth is true only for patients that are
                            // not auto-refill only and whose consent is expiring soon.
                            preAuthorizedRefillByPatient.Add(new PreAuthorizedRefillListItemPatientDetailViewModel(
                                                                preAuthorizedRefillPatientCollection.Patient,
                                                                preAuthorizedRefill,
                                                                preAuthorizedRefillPatientCollection.IsAutoRefillOnly
                                                                || preAuthorizedRefillPatientCollection.HasActivePreAuthorizedRefillsConsent,
                                                                !preAuthorizedRefillPatientCollection.IsAutoRefillOnly && preAuthorizedRefillPatientCollection.IsPreAuthorizedRefillsConsentExpiringSoon));
                        }
                    }
                }

                // Rows are added in a single batch after the whole ordered list is built.
                this.PreAuthorizedRefillCollection.AddRange(preAuthorizedRefillByPatient);
            }

            // New rows get visibility from the current filters before IsLoading is cleared.
            this.ApplyFilters();

            // Raised explicitly because the collection instance has not changed, so its setter
            // never ran during the reload.
            this.RaisePropertyChanged(() => this.PreAuthorizedRefillCollection);
            this.IsLoading = false;
        }

        private void OnUpdateNextContactedPreAuthorizedRefillEvent(UpdateNextContactedPreAuthorizedRefillEvent e)
        {
            // Events without a refill identifier are dropped. A valid one is passed to the
            // controller, and no reload is started here.
            if (e == null
                || e.UpdateNextContactedPreAuthorizedRefill == null
                || e.UpdateNextContactedPreAuthorizedRefill.PreAuthorizedRefillUniqueId == Guid.Empty)
                return;

            this.PatientController.UpdateNextContactedPreAuthorizedRefill(e.UpdateNextContactedPreAuthorizedRefill);
        }

        #endregion
        #region Properties

        public bool IsLoading
        {
            get => this._isLoading;
            // Notifies only on a real change.
            set
            {
                if (this._isLoading.Equals(value))
                    return;

                this._isLoading = value;
                this.RaisePropertyChanged(() => this.IsLoading);
            }
        }

        /// <summary>
        /// Also true when the collection is empty, because Any finds no visible row.
        /// </summary>
        public bool IsNoDataVisible => !this.PreAuthorizedRefillCollection.Any(preAuthorizedRefill => preAuthorizedRefill.IsVisible);

        public string EmptyPreAuthorizedRefillListMessage
        {
            // An empty collection gives the no-refill text. When rows exist but every one is
            // hidden, it gives the no-refill-in-filter text. Otherwise it is empty. Computed
            // properties raise no notification themselves; ApplyFilters raises it.
            get
            {
                if (!this.PreAuthorizedRefillCollection.Any())
                    return PreAuthorizedRefillListViewModelResources.NoPreAuthorizedRefillTextBlock_Text;

                if (this.IsNoDataVisible)
                    return PreAuthorizedRefillListViewModelResources.NoPreAuthorizedRefillInFilterTextBlock_Text;

                return string.Empty;
            }
        }

        public string Criteria
        {
            get => this._criteria;
            // Does not filter right away; a real change restarts the debounce timer.
            set
            {
                if (this._criteria == value)
                    return;

                this._criteria = value;
                this.RaisePropertyChanged(() => this.Criteria);

                this.OnCriteriaChanged();
            }
        }

        private void OnCriteriaChanged()
        {
            // Stop and then Start restarts the full one-second interval instead of keeping the
            // time already elapsed.
            this._filterTimer.Stop();
            this._filterTimer.Start();
        }

        public int PreAuthorizedRefillDays
        {
            get => this._preAuthorizedRefillDays;
            // A change also refreshes the display text and reapplies the filters, because the
            // horizon is one of them.
            set
            {
                if (this._preAuthorizedRefillDays.Equals(value))
                    return;

                this._preAuthorizedRefillDays = value;
                this.RaisePropertyChanged(() => this.PreAuthorizedRefillDays);
                this.RaisePropertyChanged(() => this.PreAuthorizedRefillDaysText);

                this.ApplyFilters();
            }
        }

        /// <summary>
        /// Shows the horizon's end date, today plus the configured days, formatted for the current
        /// UI culture and local time zone.
        /// </summary>
        public string PreAuthorizedRefillDaysText => string.Format(PreAuthorizedRefillListViewModelResources.PreAuthorizedRefillDaysText, DateTimeFormatter.GetLocalizedDate(DateTime.Today.AddDays(this.PreAuthorizedRefillDays), CultureInfo.CurrentUICulture, TimeZoneInfo.Local));

        public DateTime? SelectedNextOperationFilter
        {
            get => this._selectedNextOperationFilter;
            set
            {
                // The filters are applied before the change notification, so bindings read the new
                // visibility.
                if (this._selectedNextOperationFilter == value)
                    return;

                this._selectedNextOperationFilter = value;
                this.ApplyFilters();
                this.RaisePropertyChanged(() => this.SelectedNextOperationFilter);
            }
        }

        public ContactedFilter SelectedContactedFilter
        {
            get => this._selectedContactedFilter;
            set
            {
                if (this._selectedContactedFilter == value)
                    return;

                this._selectedContactedFilter = value;
                this.ApplyFilters();
                this.RaisePropertyChanged(() => this.SelectedContactedFilter);
            }
        }
        /// <summary>
        /// Supplies the choices for the contacted filter. Inside this class the name
        /// ContactedFilter refers to this property, which is why ApplyFilters qualifies the enum as
        /// Enum.ContactedFilter.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<ContactedFilter>> ContactedFilter => EnumViewModel<ContactedFilter>.GetItems();
        
        private void ApplyFilters()
        {
            // Stopping here cancels a pending debounce tick, so a later tick does not filter again
            // for the same input.
            this._filterTimer.Stop();

            foreach (var preAuthorizedRefill in this.PreAuthorizedRefillCollection)
            {
                // A row is visible when three things hold: it matches the contacted filter, it
                // matches the selected date (if one is selected), and its date is no later than
                // today plus the horizon. Example: with a horizon of 7 days and the All filter, a
                // row due in 10 days stays hidden.
                preAuthorizedRefill.IsVisible = (this._selectedContactedFilter == Enum.ContactedFilter.All ||
                                                 (this._selectedContactedFilter == Enum.ContactedFilter.Contacted && preAuthorizedRefill.IsContacted) ||
                                                 (this._selectedContactedFilter == Enum.ContactedFilter.NotContacted && !preAuthorizedRefill.IsContacted))
                                                && (!this._selectedNextOperationFilter.HasValue || preAuthorizedRefill.NextOperation == this._selectedNextOperationFilter.Value)
                                                && preAuthorizedRefill.NextOperation <= DateTime.Today.AddDays(this.PreAuthorizedRefillDays);

                // Text matching only runs on rows that pass the other filters, and empty or
                // whitespace criteria are ignored.
                if(preAuthorizedRefill.IsVisible && !String.IsNullOrWhiteSpace(this.Criteria))
                    preAuthorizedRefill.IsVisible = preAuthorizedRefill.Filter(this.Criteria);
            }

            // Both derived properties depend on row visibility, so they are raised after every
            // pass.
            this.RaisePropertyChanged(() => IsNoDataVisible);
            this.RaisePropertyChanged(() => EmptyPreAuthorizedRefillListMessage);
        }

        #endregion
    }
}

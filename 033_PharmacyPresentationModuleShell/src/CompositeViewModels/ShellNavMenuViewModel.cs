/*
 * Drives the shell's navigation menu. It exposes one command per menu entry, tracks the badge
 * counters shown beside entries, and records which viewport is current so bindings can highlight
 * it. Counts flow in one direction: a controller request finishes in a callback, the callback
 * publishes a count event, and a subscribed handler formats the number into a property that raises
 * change notification. Navigation handlers follow a fixed order: optionally close the patient
 * dashboard, ask the workflow controller to start the view, then set CurrentState. Most feature
 * switches are read from the application context on each access rather than cached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using ConfigurationProperty=Infrastructure.DataContract.Enum.ConfigurationProperty;
using DashboardDisplay=Infrastructure.DataContract.Enum.DashboardDisplay;
using ExperimentalModule=Infrastructure.DataContract.Enum.ExperimentalModule;
using OnDemandService=Infrastructure.DataContract.Enum.OnDemandService;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public class ShellNavMenuViewModel : CompositeViewModel
    {
        #region properties

        /// <summary>
        /// Controllers are resolved on first use. The task, fax and patient controllers are
        /// resolved during construction by the initial count requests. The workflow and TorsaTro
        /// controllers are resolved on the first navigation or connection event.
        /// </summary>
        private readonly Lazy<ITaskItemController> _taskItemController;
        private readonly Lazy<ICommunicationFaxController> _communicationFaxController;
        private readonly Lazy<IPatientModuleController> _patientModuleController;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<ITorsaTroController> _torsaTroController;

        /// <summary>
        /// Reading this property forces the lazy factory to run. Navigation handlers therefore
        /// resolve the workflow controller on first use, not at construction.
        /// </summary>
        private IWorkflowClientController WorkflowClientController {
            get { return _workflowClientController.Value; }
        }
        private ITorsaTroController TorsaTroController {
            get { return _torsaTroController.Value; }
        }

        public DelegateCommand SearchPatientsCommand { get; private set; }
        public DelegateCommand ShowPatientGroupsCommand { get; private set; }
        public DelegateCommand ViewReportsCommand { get; private set; }
        public DelegateCommand ShowManagementCommand { get; private set; }
        public DelegateCommand ShowMessagesCommand { get; private set; }
        public DelegateCommand ShowTaskItemsCommand { get; }
        public DelegateCommand ShowRxVigilanceCommand { get; private set; }
        public DelegateCommand ShowPendingTransactionsCommand { get; private set; }
        public DelegateCommand ShowDashboardCommand { get; private set; }
        public DelegateCommand ShowBalanceOwingTransactionsCommand { get; private set; }
        public DelegateCommand ShowTorsaTroRequestsCommand { get; private set; }
        public DelegateCommand ShowPreAuthorizedRefillsCommand { get; private set; }
        public DelegateCommand ShowPreAuthorizedRefillsEPCommand { get; private set; }
        public DelegateCommand ShowAgendaCommand { get; private set; }
        public DelegateCommand ShowAutomaticDispensersTransactionsCommand { get; private set; }
        public DelegateCommand ShowVaccinationCommand { get; }

        /// <summary>
        /// The base receives the class name as its identifier. The body has to run in three stages:
        /// wrap the factories, build the commands, subscribe to events, and only then start the
        /// initial count requests. Those requests publish events that the subscriptions consume.
        /// </summary>
        public ShellNavMenuViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<ITaskItemController> taskItemControllerFactory,
            Func<ICommunicationFaxController> communicationFaxControllerFactory,
            Func<ITorsaTroController> torsaTroControllerFactory,
            Func<IPatientModuleController> patientModuleControllerFactory)
            : base(typeof(ShellNavMenuViewModel).Name)
        {
            // Wrapping each factory in Lazy defers controller resolution until a Value is read.
            // Controllers that construction never touches stay unresolved while the menu is built.
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _taskItemController = new Lazy<ITaskItemController>(taskItemControllerFactory);
            _communicationFaxController = new Lazy<ICommunicationFaxController>(communicationFaxControllerFactory);
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroControllerFactory);
            _patientModuleController = new Lazy<IPatientModuleController>(patientModuleControllerFactory);

            SearchPatientsCommand = new DelegateCommand(OnSearchPatients);
            ShowPatientGroupsCommand = new DelegateCommand(OnShowPatientGroups);
            ShowManagementCommand = new DelegateCommand(OnShowManagement);
            ViewReportsCommand = new DelegateCommand(OnViewReports);
            ShowMessagesCommand = new DelegateCommand(OnShowMessages);
            ShowTaskItemsCommand = new DelegateCommand(OnShowTaskItems);
            ShowRxVigilanceCommand = new DelegateCommand(OnShowRxVigilance);
            ShowPendingTransactionsCommand = new DelegateCommand(OnShowPendingTransactions);
            ShowDashboardCommand = new DelegateCommand(OnShowDashboard);
            ShowBalanceOwingTransactionsCommand = new DelegateCommand(OnShowBalanceOwingTransactions);
            ShowTorsaTroRequestsCommand = new DelegateCommand(OnShowTorsaTroRequests);
            ShowPreAuthorizedRefillsCommand = new DelegateCommand(OnShowPreAuthorizedRefills);
            ShowPreAuthorizedRefillsEPCommand = new DelegateCommand(OnShowPreAuthorizedRefillsEP);
            ShowAgendaCommand = new DelegateCommand(ShowAgenda);
            ShowAutomaticDispensersTransactionsCommand = new DelegateCommand(OnShowAutomaticDispensersTransactions);
            ShowVaccinationCommand = new DelegateCommand(OnShowVaccination);

            // The subscriptions are registered before the count requests further down. If a
            // callback completes immediately, the event it publishes still reaches these handlers,
            // and the first badge value is not lost.
            EventManager.Subscribe<SearchPatientEvent>(SearchPatient);
            // Each counter handler stores the formatted text, not the raw integer. For example, a
            // TotalCount of 150 becomes "99+" before it reaches the setter.
            EventManager.Subscribe<PendingTransactionTotalCountEvent>(e => PendingTransactionTotalCount = FormatInfoCounter(e.TotalCount));
            EventManager.Subscribe<UnreadMessagesTotalCountEvent>(e => UnreadMessagesTotalCount = FormatInfoCounter(e.TotalCount));
            EventManager.Subscribe<ActiveTaskItemsTotalCountEvent>(e => TaskItemsTotalCount = FormatInfoCounter(e.TotalCount));
            // The dashboard badge does not take the raw tile data. GetImportantTileCount reduces
            // it to a single number using three current settings: the dashboard display mode, the
            // work-order validation swimlane flag, and whether the RxInfo service is active. Those
            // settings are re-read each time the event arrives.
            EventManager.Subscribe<DashboardTilesTotalCountEvent>(e => DashboardTilesTotalCount = FormatInfoCounter(e.TotalCount.GetImportantTileCount(ViewModelFactory.ApplicationContext.GetConfiguration<DashboardDisplay>(ConfigurationProperty.DashboardDisplay), ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ManageWorkOrderValidationSwimlane), ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.RxInfo)) ));    
            EventManager.Subscribe<PreAuthorizedRefillsTotalCountEvent>(OnPreAuthorizedRefillsTotalCountEvent);
            EventManager.Subscribe<BalanceOwingTransactionTotalCountEvent>(e => BalanceOwingTransactionTotalCount = FormatInfoCounter(e.TotalCount));
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<ShowCommunicationWindowEvent>(e => SwitchToCommunicationsView(e.Patient, e.Prescriptions, e.MessageItems, e.CommunicationMessage, e.ReloadConfiguration));
            EventManager.Subscribe<ShowAppointmentWindowEvent>(e => SwitchToAgendaView(e));
            EventManager.Subscribe<PatientGroupSelectedEvent>(PatientGroupSelectionChanged);
            EventManager.Subscribe<GroupSelectedEvent>(GroupSelectionChanged);
            EventManager.Subscribe<OpenManagementViewEvent>(e => CurrentState = ViewportIdType.Management);
            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            // This is the only subscription given explicit Prism options. The handler runs on the
            // publishing thread, and false is passed for keeping the subscriber reference alive.
            // The filter drops every Erars event, so Erars counts never reach
            // OnTorsaTroPendingTransactionCountEvent through the event bus.
            EventManager.Subscribe<TorsaTroPendingTransactionCountEvent>(OnTorsaTroPendingTransactionCountEvent, ThreadOption.PublisherThread, false, e => e.Category != TorsaTroTransactionCategory.Erars);
            EventManager.Subscribe<ThirdPartyConnectionEvent>(OnThirdPartyConnectionEvent);
            // IsAutomaticDispensersMenuEnabled is not stored. After an unlock, raising the
            // notification makes bindings read the context value again.
            EventManager.Subscribe<ApplicationUnlockEvent>(e => RaisePropertyChanged(() => IsAutomaticDispensersMenuEnabled));

            // This is evaluated once, and the setter is private and raises no notification.
            // Services that change later are not reflected until a new instance is built.
            HasCommunicationModule =
                ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.Fax) ||
                ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.Messaging) ||
                ViewModelFactory.ApplicationContext.IsVirtualVisitActive();

            // false is passed here. GetActiveTaskItemsCountWithTrace passes true to the same call.
            _taskItemController.Value.GetActiveTaskItemsCount(false, GetActiveTaskItemsCountCallback);
            _communicationFaxController.Value.GetUnreadMessagesTotalCount(GetUnreadMessagesTotalCountCallback);

            // The dashboard count is requested only when the dashboard entry is enabled at
            // construction. Otherwise DashboardTilesTotalCount stays null until some other
            // publisher raises a DashboardTilesTotalCountEvent.
            if (IsDashboardMenuEnabled)
            {
                _taskItemController.Value.GetDashboardTileCount(GetDashboardTileCountCallback);
            }

            // The patient module supplies the pre-authorized refill count only under the
            // PreAuthRefillPlatform experimental flag. Without that flag, the count comes only
            // from the TorsaTro connection handler.
            if (ViewModelFactory.ApplicationContext.GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule).HasFlag(ExperimentalModule.PreAuthRefillPlatform))
            {
                _patientModuleController.Value.GetPreAuthorizedRefillsTotalCount(PreAuthorizedRefillsTotalCountCallback);
            }
        }

        private string _pendingTransactionTotalCount;
        /// <summary>
        /// Like the other string counters, the setter ignores equal text. For example, counts of
        /// 120 and then 150 both format to "99+", so the second update raises no notification.
        /// </summary>
        public string PendingTransactionTotalCount
        {
            get { return _pendingTransactionTotalCount; }
            set
            {
                if (value == _pendingTransactionTotalCount)
                {
                    return;
                }
                _pendingTransactionTotalCount = value;
                RaisePropertyChanged(() => PendingTransactionTotalCount);
            }
        }

        private string _unreadMessagesTotalCount;
        public string UnreadMessagesTotalCount
        {
            get { return _unreadMessagesTotalCount; }
            set
            {
                if (value == _unreadMessagesTotalCount)
                {
                    return;
                }
                _unreadMessagesTotalCount = value;
                RaisePropertyChanged(() => UnreadMessagesTotalCount);
            }
        }

        /// <summary>
        /// The portal tab name comes from culture-dependent resources, so it is re-announced after
        /// the base handles the language switch.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => PatientPortalTabName);
        }

        private string _taskItemsTotalCount;
        public string TaskItemsTotalCount
        {
            get { return _taskItemsTotalCount; }
            set
            {
                if (value == _taskItemsTotalCount)
                {
                    return;
                }
                _taskItemsTotalCount = value;
                RaisePropertyChanged(() => TaskItemsTotalCount);
            }
        }

        private string _balanceOwingTransactionTotalCount;

        public string BalanceOwingTransactionTotalCount
        {
            get { return _balanceOwingTransactionTotalCount; }
            set
            {
                if (value == _balanceOwingTransactionTotalCount)
                {
                    return;
                }
                _balanceOwingTransactionTotalCount = value;
                RaisePropertyChanged(() => BalanceOwingTransactionTotalCount);
            }
        }

        private int _torsaTroRequestsTotalCount;

        /// <summary>
        /// Unlike the other counters, this one is not passed through FormatInfoCounter. A count of
        /// 150 displays as "150". The combined requests-and-documents counter caps it.
        /// </summary>
        public string TorsaTroRequestsTotalCount
        {
            get { return _torsaTroRequestsTotalCount.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// This field is written from two places. OnPreAuthorizedRefillsTotalCountEvent writes it
        /// when the experimental flag is set, and the PreAuthorizedRefills branch of the TorsaTro
        /// handler writes it when the flag is clear.
        /// </summary>
        private int _preAuthorizedRefillsTotalCount;

        /// <summary>
        /// The flag is re-read for each event. When PreAuthRefillPlatform is off, the event is
        /// ignored, and the field keeps whatever the TorsaTro handler last wrote.
        /// </summary>
        private void OnPreAuthorizedRefillsTotalCountEvent(PreAuthorizedRefillsTotalCountEvent e)
        {
            if (ViewModelFactory.ApplicationContext.GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule).HasFlag(ExperimentalModule.PreAuthRefillPlatform))
            {
                _preAuthorizedRefillsTotalCount = e.TotalCount;
                RaisePropertyChanged(() => PreAuthorizedRefillsTotalCount);
            }
        }

        /// <summary>
        /// Publishes instead of assigning directly, so every subscriber to the event gets the
        /// count, including this instance's own handler.
        /// </summary>
        private void PreAuthorizedRefillsTotalCountCallback(int count)
        {
            EventManager.Publish(new PreAuthorizedRefillsTotalCountEvent { TotalCount = count });
        }

        /// <summary>
        /// This is fed only by the TorsaTro handler's PreAuthorizedRefills branch, and only while
        /// the PreAuthRefillPlatform flag is set.
        /// </summary>
        private int _preAuthorizedRefillsEPTotalCount;

        public string PreAuthorizedRefillsTotalCount
        {
            get { return FormatInfoCounter(_preAuthorizedRefillsTotalCount); }
        }

        public string PreAuthorizedRefillsEPTotalCount
        {
            get { return FormatInfoCounter(_preAuthorizedRefillsEPTotalCount); }
        }

        private int _torsaTroDocumentsTotalCount;

        public string TorsaTroDocumentsTotalCount
        {
            get { return FormatInfoCounter(_torsaTroDocumentsTotalCount); }
        }

        /// <summary>
        /// The two raw counts are summed before the cap is applied. For example, 60 requests plus
        /// 50 documents gives 110, which displays as "99+", even though each alone would show its
        /// number. Both the request branch and the document branch raise this property.
        /// </summary>
        public string TorsaTroRequestsAndDocumentsTotalCount
        {
            get { return FormatInfoCounter(_torsaTroRequestsTotalCount + _torsaTroDocumentsTotalCount); }
        }

        private string _dashboardTilesTotalCount;
        public string DashboardTilesTotalCount
        {
            get { return _dashboardTilesTotalCount; }
            set
            {
                if (value == _dashboardTilesTotalCount)
                {
                    return;
                }
                _dashboardTilesTotalCount = value;
                RaisePropertyChanged(() => DashboardTilesTotalCount);
            }
        }

        #endregion

        /// <summary>
        /// Requests the same count with the first argument set to true. The callback ignores the
        /// returned count, so nothing is published from here.
        /// </summary>
        public void GetActiveTaskItemsCountWithTrace()
        {
            _taskItemController.Value.GetActiveTaskItemsCount(true, i => { return; });
        }

        /// <summary>
        /// Counts up to 99 are shown as invariant-culture digits, and anything above becomes "99+".
        /// For example, 42 gives "42" and 100 gives "99+". Zero and negative values pass through
        /// unchanged, as "0" or "-3".
        /// </summary>
        private string FormatInfoCounter(int totalCount)
        {
            return totalCount <= 99 ? totalCount.ToString(CultureInfo.InvariantCulture) : "99+";
        }

        /// <summary>
        /// The task, dashboard and unread-message callbacks all just republish their result. The
        /// subscriptions in the constructor do the formatting and the property update.
        /// </summary>
        private void GetActiveTaskItemsCountCallback(int activeCount)
        {
            EventManager.Publish(new ActiveTaskItemsTotalCountEvent { TotalCount = activeCount });
        }

        private void GetDashboardTileCountCallback(DashboardTileCountDataContract count)
        {
            EventManager.Publish(new DashboardTilesTotalCountEvent { TotalCount = count});
        }

        private void GetUnreadMessagesTotalCountCallback(int count)
        {
            EventManager.Publish(new UnreadMessagesTotalCountEvent { TotalCount = count });
        }

        /// <summary>
        /// The event argument is unused. The handler's only trigger is the connection itself, and
        /// it reads the current on-demand flags to decide which counts to ask for.
        /// </summary>
        private void OnThirdPartyConnectionEvent(ThirdPartyConnectionEvent obj)
        {
            var onDemandServices = ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation);

            // The TorsaTro controller is contacted only if at least one of the four services is
            // active. With none active, the lazy TorsaTro controller is not resolved by this
            // event.
            if (onDemandServices.HasFlag(OnDemandService.TorsaTro) || onDemandServices.HasFlag(OnDemandService.RenewalRequest) || onDemandServices.HasFlag(OnDemandService.PreAuthorizedRefills) || onDemandServices.HasFlag(OnDemandService.ElectronicRefillAuthorizationRequest))            
            {
                // Each Include flag maps to the services that need that count. For example, with
                // only TorsaTro active, rx requests and documents are requested, while
                // pre-authorized refills and Erars are not. With only RenewalRequest active, only
                // rx requests are requested.
                var request = new TorsaTroListTransactionsCountRequestDataContract
                {
                    IncludeRxRequests = onDemandServices.HasFlag(OnDemandService.TorsaTro) || onDemandServices.HasFlag(OnDemandService.RenewalRequest),
                    IncludePreAuthorizedRefills = onDemandServices.HasFlag(OnDemandService.PreAuthorizedRefills),
                    IncludeErars = onDemandServices.HasFlag(OnDemandService.ElectronicRefillAuthorizationRequest),
                    IncludeDocuments = onDemandServices.HasFlag(OnDemandService.TorsaTro)
                };
                TorsaTroController.ListTransactionsCount(request, response =>
                {
                    // A null response leaves every TorsaTro counter at its previous value.
                    if (response is null)
                    {
                        return;
                    }

                    // Rx requests and pre-authorized refills are passed straight to this
                    // instance's handler without publishing, so only this menu is updated by them.
                    if (response.RxRequestsCount.HasValue)
                    {
                        OnTorsaTroPendingTransactionCountEvent(new TorsaTroPendingTransactionCountEvent { Count = response.RxRequestsCount.Value, Category = TorsaTroTransactionCategory.RefillRequest });
                    }

                    if (response.PreAuthorizedRefillsCount.HasValue)
                    {
                        OnTorsaTroPendingTransactionCountEvent(new TorsaTroPendingTransactionCountEvent { Count = response.PreAuthorizedRefillsCount.Value, Category = TorsaTroTransactionCategory.PreAuthorizedRefills });
                    }

                    // Erars counts are published for other subscribers. This instance's own
                    // subscription filters the Erars category out, so none of its counters change.
                    if (response.ErarsCount.HasValue)
                    {
                        EventManager.Publish(new TorsaTroPendingTransactionCountEvent { Count = response.ErarsCount.Value, Category = TorsaTroTransactionCategory.Erars });
                    }

                    // Documents go through the event bus. Because the subscription runs on the
                    // publisher thread, the handler updates the document counter on the thread
                    // that runs this callback.
                    if (response.DocumentsCount.HasValue)
                    {
                        EventManager.Publish(new TorsaTroPendingTransactionCountEvent { Count = response.DocumentsCount.Value, Category = TorsaTroTransactionCategory.Document });
                    }
                });
            }
        }

        /// <summary>
        /// The parameterless overload is the one bound to ShowAgendaCommand. It opens the agenda
        /// with no appointment parameters. The event path passes the parameters carried by the
        /// event.
        /// </summary>
        void ShowAgenda()
        {
            ShowAgenda(null);
        }

        void ShowAgenda(ShowAppointmentWindowParamDataContract showAppointmentWindowParam)
        {
            WorkflowClientController.StartAgendaView(showAppointmentWindowParam);
            CurrentState = ViewportIdType.Agenda;
        }

        void OnShowVaccination()
        {
            ShowVaccination();
        }

        /// <summary>
        /// Vaccination is always started with a null argument from this menu.
        /// </summary>
        void ShowVaccination()
        {
            WorkflowClientController.StartVaccination(null);
            CurrentState = ViewportIdType.Vaccination;
        }

        public bool HasCommunicationModule { get; private set; }

        /// <summary>
        /// Clearing the group leaves CurrentState as it is. The explicit notification still fires
        /// on every event, because the setter alone stays silent when the state does not change.
        /// </summary>
        void PatientGroupSelectionChanged(PatientGroupSelectedEvent selectionEvent)
        {
            if (selectionEvent.SelectedGroup is not null)
            {
                CurrentState = ViewportIdType.None;
            }
            RaisePropertyChanged(() => CurrentState);
        }

        /// <summary>
        /// A selection with no value leaves the current state unchanged. Any selected group marks
        /// the automatic dispensers entry as current.
        /// </summary>
        void GroupSelectionChanged(GroupSelectedEvent selectionEvent)
        {
            if (selectionEvent.SelectedGroup.HasValue)
            {
				CurrentState = ViewportIdType.AutomaticDispensersTransactions;
            }
		}

        /// <summary>
        /// The tab name switches to the both-modules text only when TorsaTro and DorvafenUdam are
        /// active together. Any other combination, including neither active, uses the one-module
        /// text.
        /// </summary>
        public string PatientPortalTabName =>
            (ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.TorsaTro) &&
             ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.DorvafenUdam)) ?
                Resources.Global.PatientPortalTabNameBothModuleActivated :
                Resources.Global.PatientPortalTabNameOneModuleActivated;

        /// <summary>
        /// Renewal alone activates the portal only while DorvafenUdam is inactive.
        /// </summary>
        public bool IsPatientPortalActivated =>
            ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.TorsaTro) ||
            (ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.RenewalRequest) &&
             !ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.DorvafenUdam));

        /// <summary>
        /// This is read from the context on each access, and nothing in this class raises a change
        /// notification for it.
        /// </summary>
        public bool IsPreAuthorizedRefillsActivated =>
            ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PreAuthorizedRefills);

        /// <summary>
        /// Both experimental flags must be set. The configuration is read twice per evaluation.
        /// </summary>
        public bool IsPreAuthorizedRefillsEPActivated =>
            ViewModelFactory.ApplicationContext.GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule).HasFlag(ExperimentalModule.PreAuthRefillPlatform) &&
            ViewModelFactory.ApplicationContext.GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule).HasFlag(ExperimentalModule.EP);

        /// <summary>
        /// This delegates straight to the context. The ApplicationUnlockEvent subscription is what
        /// tells bindings to re-read it.
        /// </summary>
        public bool IsAutomaticDispensersMenuEnabled => ViewModelFactory.ApplicationContext.IsAutomaticDispensersMenuEnabled;

		/// <summary>
		/// Renewal alone enables the dashboard only while TorsaTro is inactive.
		/// </summary>
		public bool IsDashboardMenuEnabled =>
		    ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.DorvafenUdam) ||
		    ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.HealthRecordExportCorporative) ||
		    (ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.RenewalRequest) &&
		     !ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.TorsaTro));

        /// <summary>
        /// The category decides which counter the count applies to. Each branch raises
        /// notifications only when a stored value actually changes. Categories with no case here,
        /// such as Erars, are ignored.
        /// </summary>
        private void OnTorsaTroPendingTransactionCountEvent(TorsaTroPendingTransactionCountEvent e)
        {
            switch (e.Category)
            {
                case TorsaTroTransactionCategory.RefillRequest:
                    if (_torsaTroRequestsTotalCount != e.Count)
                    {
                        _torsaTroRequestsTotalCount = e.Count;
                        RaisePropertyChanged(() => TorsaTroRequestsTotalCount);
                        RaisePropertyChanged(() => TorsaTroRequestsAndDocumentsTotalCount);
                    }
                    break;
                // The count is subtracted rather than assigned, and the result is clamped at zero.
                // For example, a total of 3 with 5 completed becomes 0. When the total is already
                // 0, nothing changes and no notification is raised.
                case TorsaTroTransactionCategory.RefillRequestCompleted:
                    if (_torsaTroRequestsTotalCount > 0)
                    {
                        _torsaTroRequestsTotalCount -= e.Count;
                        if (_torsaTroRequestsTotalCount < 0)
                            _torsaTroRequestsTotalCount = 0;
                        RaisePropertyChanged(() => TorsaTroRequestsTotalCount);
                        RaisePropertyChanged(() => TorsaTroRequestsAndDocumentsTotalCount);
                    }
                    break;
			    case TorsaTroTransactionCategory.PreAuthorizedRefills:
			        // The same incoming count lands in a different counter depending on the
			        // experimental flag. With PreAuthRefillPlatform set, it updates the EP badge.
			        // Otherwise it updates the regular pre-authorized badge.
			        if (ViewModelFactory.ApplicationContext.GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule).HasFlag(ExperimentalModule.PreAuthRefillPlatform))
			        {
			            if (_preAuthorizedRefillsEPTotalCount != e.Count)
			            {
			                _preAuthorizedRefillsEPTotalCount = e.Count;
			                RaisePropertyChanged(() => PreAuthorizedRefillsEPTotalCount);
			            }
			        }
			        else
			        {
			            if (_preAuthorizedRefillsTotalCount != e.Count)
			            {
			                _preAuthorizedRefillsTotalCount = e.Count;
			                RaisePropertyChanged(() => PreAuthorizedRefillsTotalCount);
			            }
			        }
			        break;
                // Documents contribute to both their own badge and the combined
                // requests-and-documents badge.
                case TorsaTroTransactionCategory.Document:
                    if (_torsaTroDocumentsTotalCount != e.Count)
                    {
                        _torsaTroDocumentsTotalCount = e.Count;
                        RaisePropertyChanged(() => TorsaTroDocumentsTotalCount);
                        RaisePropertyChanged(() => TorsaTroRequestsAndDocumentsTotalCount);
                    }
                    break;
            }
        }

        // Void method that opens view for reports
        void OnViewReports()
        {
            WorkflowClientController.StartReport();
            CurrentState = ViewportIdType.Report;
        }
        // Void method that opens view for management
        void OnShowManagement()
        {
            // The patient dashboard is closed before the management workflow starts, so the
            // management view does not open beside it.
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartManagement();
            CurrentState = ViewportIdType.Management;
        }
        void OnShowPatientGroups()
        {
            WorkflowClientController.StartPatientGroups();
            CurrentState = ViewportIdType.PatientGroups;
        }

        /// <summary>
        /// This is shared by the search command, the SearchPatient event handler and the F3
        /// shortcut.
        /// </summary>
        void OnSearchPatients()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartSearchPatientFile();
            CurrentState = ViewportIdType.Patient;
        }

        void SearchPatient(SearchPatientEvent e)
        {
            // The command already sets the Patient state, so the assignment after it changes
            // nothing and raises no notification.
            SearchPatientsCommand.Execute();
            CurrentState = ViewportIdType.Patient;
        }

        /// <summary>
        /// Calls the Start Communication Method with the Patient as argument
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="prescriptions"></param>
        void SwitchToCommunicationsView(PatientDataContract patient, IEnumerable<PrescriptionServiceDataContract> prescriptions, List<MessageItem> messageItems, CommunicationMessage? message, bool reloadConfiguration)
        {
            WorkflowClientController.StartCommunication(patient, prescriptions, messageItems, message, reloadConfiguration);
            CurrentState = ViewportIdType.Messages;
        }

        void SwitchToAgendaView(ShowAppointmentWindowEvent e)
        {
            ShowAgenda(e.ShowAppointmentWindowParam);
        }

        /// <summary>
        /// Opening messages from the menu means no patient, prescriptions, message items or
        /// message, and no configuration reload.
        /// </summary>
        void OnShowMessages()
        {
            SwitchToCommunicationsView(null, null, null, null, false);
        }

        void OnShowTaskItems()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartTaskItems();
            CurrentState = ViewportIdType.TaskItems;
        }

        void OnShowRxVigilance()
        {
            WorkflowClientController.StartRxVigilance();
            CurrentState = ViewportIdType.RxVigilance;
        }

        /// <summary>
        /// After starting the pending-transaction workflow, this sets the same viewport state that
        /// the automatic dispensers entry uses.
        /// </summary>
        void OnShowPendingTransactions()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartPendingTransaction();
            CurrentState = ViewportIdType.AutomaticDispensersTransactions;
        }

		  void OnShowDashboard()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartDashboard();
            CurrentState = ViewportIdType.Dashboard;
        }

        void OnShowBalanceOwingTransactions()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartBalanceOwingTransaction();
            CurrentState = ViewportIdType.BalanceOwingTransactions;
        }

        void OnShowTorsaTroRequests()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartTorsaTroRequests();
            CurrentState = ViewportIdType.TorsaTroRequests;
        }

        void OnShowPreAuthorizedRefills()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });

            // With PreAuthRefillPlatform set, this starts the regular list view. Otherwise it
            // starts the EP list view. In both cases the regular pre-authorized entry is marked as
            // current.
            if (ViewModelFactory.ApplicationContext.GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule).HasFlag(ExperimentalModule.PreAuthRefillPlatform))
            {
                WorkflowClientController.StartPreAuthorizedRefillListView();
            }
            else
            {
                WorkflowClientController.StartPreAuthorizedRefillsEPListView();
            }
            CurrentState = ViewportIdType.PreAuthorizedRefills;
        }

        /// <summary>
        /// Unlike OnShowPreAuthorizedRefills, this always starts the EP list, whatever the
        /// experimental flags.
        /// </summary>
        void OnShowPreAuthorizedRefillsEP()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });

            WorkflowClientController.StartPreAuthorizedRefillsEPListView();
            
            CurrentState = ViewportIdType.PreAuthorizedRefillsEP;
        }
        void OnShowAutomaticDispensersTransactions()
        {
            EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
            WorkflowClientController.StartAutomaticDispensersTransactions();
            CurrentState = ViewportIdType.AutomaticDispensersTransactions;
        }

        /// <summary>
        /// The shortcut applies only to F3 with no modifiers and no open popup.
        /// </summary>
        void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            if (e.Key == Key.F3 && e.Modifiers == ModifierKeys.None && !e.PopupsOpen)
            {
                EventManager.Publish(new CloseMegaMenuEvent());
                // Both key-down and key-up are marked handled and close the mega menu. The search
                // opens only on key-up, so one press navigates once.
                e.Handled = true;
                if (e.IsKeyUp)
                {
                    OnSearchPatients();
                }
            }
        }

        private ViewportIdType _currentState;
        /// <summary>
        /// Assigning the same value raises nothing. Handlers that need bindings refreshed
        /// regardless, such as PatientGroupSelectionChanged, raise the notification themselves.
        /// </summary>
        public ViewportIdType CurrentState
        {
            get { return _currentState; }
            set
            {
                if (_currentState != value)
                {
                    _currentState = value;
                    RaisePropertyChanged(() => CurrentState);
                }
            }
        }

        /// <summary>
        /// The base class's GetCurrentState maps the activated view's key to a viewport state. This
        /// keeps the menu highlight in step when a view is activated from outside the menu.
        /// </summary>
        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            CurrentState = GetCurrentState(eventArg.ViewKey);
        }
    }
}

/*
 * Holds the client's shared context: the active patient, patient group, transaction group,
 * balance-owing item, send-to-dispenser item, professional service and prescription, plus session
 * transitions for lock, sleep, resume, logout and exit. Each context setter first checks whether
 * the identity really changed. It then asks the workflow client controller to deactivate the old
 * consultation context and activate the new one, and publishes UI events through the UI invoker.
 * SetNewWorkflowDataContext is the entry point that decides from the master workflow data context
 * which single context to keep, clearing the rest. The State property drives the idle timer, whose
 * tick locks the application. Configuration, workstation and DUR lookups are left abstract for
 * subclasses.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Context;
using Infrastructure.Common.Event;
using Infrastructure.Common.ExternalSystem.UsbHub;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Security;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

#endregion

namespace Pharmacy.Presentation.Context
{
    public abstract class ApplicationContextBase : IApplicationContext
    {


        #region Fields

        /// <summary>
        /// Guards lazy creation of the static UI scheduler; because _uiScheduler is static, the
        /// lock is static too and shared by every instance.
        /// </summary>
        private static readonly object UiSchedulerLock = new object();
        /// <summary>
        /// Serialises Lock and Logout so only one caller at a time runs InactivateApplication and
        /// changes the user context; Lock's re-check of IsLocked depends on it.
        /// </summary>
        private readonly object _applicationStateObject = new object();
        private readonly IInputContextSensitive _inputContextSensitive;
        private readonly IUserContextSensitive _userContextSensitive;
        protected readonly IUserContextManager UserContextManager;
        /// <summary>
        /// Backing field for ActivePatientGroup; FlushAllContext writes these protected fields
        /// directly, bypassing workflow deactivation and events.
        /// </summary>
        protected GroupDataContract ActivePatientGroupDataContract;
        protected Guid? ActiveGroupIdentifier;
        protected Guid? ActiveBalanceOwingIdentifier;
        protected Guid? ActiveSendToDispenserIdentifier;
        protected ProfessionalServiceDataContract ActiveProfessionalServiceDataContract;
        protected WorkflowType? ActiveProfessionalServiceWorkflowType;
        private object _activeView;
        private string _activeCultureName;
        /// <summary>
        /// Target state after initialization; the session-change handler switches it to Locked when
        /// a lock arrives while still initializing.
        /// </summary>
        protected ApplicationContextState NextState;
        private ApplicationContextState _state;


        /// <summary>
        /// Static, so whichever instance builds it first fixes the scheduler for every later
        /// instance.
        /// </summary>
        private static TaskScheduler _uiScheduler;
        private static Dispatcher _uiDispatcher;

        /// <summary>
        /// Lazy, so the controller is only created on first access through
        /// WorkflowClientController, not during construction.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Held while reading the prescription from the active workflow context in
        /// GetActivePrescription.
        /// </summary>
        private readonly object _selectedWorkflowLock;
        /// <summary>
        /// Created here for derived classes; this class never locks on it.
        /// </summary>
        protected readonly object SyncLock;
        /// <summary>
        /// Browser link types that already received an authorization header; InactivateApplication
        /// clears it, so after a lock or logout each link type gets one header again.
        /// </summary>
        protected List<BrowserTypeLink> AuthHeaderSent;
        private bool _isPatientPortalDeactivated;



        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationContextBase"/> class.
        /// </summary>
        /// <param name="uiInvoker">The UI invoker.</param>
        /// <param name="inputContextSensitive">The input context sensitive.</param>
        /// <param name="userContextSensitive">The user context sensitive.</param>
        protected ApplicationContextBase(IUiInvoker uiInvoker, IInputContextSensitive inputContextSensitive, IUserContextSensitive userContextSensitive, IUserContextManager userContextManager, Func<IWorkflowClientController> workflowClientControllerFactory)
        {
            AuthHeaderSent = new List<BrowserTypeLink>();
            _inputContextSensitive = inputContextSensitive;
            // The idle timer's tick performs an unforced, non-sleep lock, which Lock itself may
            // refuse when lock mode is off.
            _inputContextSensitive.Tick = ApplicationIdleTimeOut;
            // Initialize returns early in the State setter, so the idle timer is left unconfigured
            // until the first real state change.
            State = ApplicationContextState.Initialize;
            NextState = ApplicationContextState.Ready;
            UiInvoker = uiInvoker;

            // Captures the constructing thread's synchronization context; built on the UI thread
            // it yields a UI scheduler, otherwise it falls back to the current task scheduler.
            InitUiTaskScheduler();

            // The dispatcher is static and kept from the first instance;
            // Dispatcher.CurrentDispatcher returns the calling thread's dispatcher, creating one
            // if the thread has none.
            if (UiDispatcher == null)
                UiDispatcher = Dispatcher.CurrentDispatcher;

            _userContextSensitive = userContextSensitive;
            UserContextManager = userContextManager;
            // Session changes raised by the user context manager reach OnSessionMustChangeEvent,
            // which may lock or defer the lock.
            UserContextManager.OnSessionMustChangeEvent.Event += OnSessionMustChangeEvent;
            ActiveCultureName = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

            // Wrapping the factory defers controller creation until WorkflowClientController is
            // first read.
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            SyncLock = new object();
            _selectedWorkflowLock = new object();

            OnActiveWorkflowContextChanged = new MultiThreadEvent<EventArgs>();

            KeysBuffer = new KeysBuffer();
        }

        #endregion


        #region IApplicationContext Members

        /// <summary>
        /// Delegates to the user-context-sensitive object, the same object Exit passes to
        /// CloseSession.
        /// </summary>
        public bool IsActive => _userContextSensitive.IsActive;

        protected IUiInvoker UiInvoker { get; private set; }

        protected PatientDataContract ActivePatientDataContract { get; private set; }

        #endregion


        
        public PrescriptionServiceDataContract ActivePrescriptionServiceDataContract { get; set; }

        protected virtual TaskScheduler DefaultTaskScheduler => TaskScheduler.Default;


        #region IApplicationContext members



        public KeysBuffer KeysBuffer { get; private set; }

        #region Inactivity



        /// <summary>
        /// Idle-timeout handler: neither user- nor sleep-initiated, so the lock context records
        /// both flags as false.
        /// </summary>
        private void ApplicationIdleTimeOut()
        {
            Lock(false, false);
        }

        /// <summary>
        /// While initializing, a session change only sets NextState to Locked; in Ready, only a
        /// Lock request locks now; every other state and session value is ignored.
        /// </summary>
        private void OnSessionMustChangeEvent(object sender, SessionState sessionState)
        {
            switch (State)
            {
                case ApplicationContextState.Initialize:
                    NextState = ApplicationContextState.Locked;
                    break;
                case ApplicationContextState.Ready:
                    if (sessionState == SessionState.Lock)
                        Lock(false, false);
                    break;
            }
        }

        #endregion

        #region Constantes

        /// <summary>
        /// Resolved from the service locator on every access rather than cached.
        /// </summary>
        protected static IEventManager EventManager => ServiceLocator.Current.GetInstance<IEventManager>();

        protected static IPatientDataHandler PatientDataHandler => ServiceLocator.Current.GetInstance<IPatientDataHandler>();

        #endregion Constantes


        /// <summary>
        /// Assigning the same reference does nothing; a different instance with the same UniqueId
        /// still goes through SetActivePatientGroup, which then only republishes the selection
        /// event.
        /// </summary>
        public GroupDataContract ActivePatientGroup
        {
            get => ActivePatientGroupDataContract;
            set
            {
                if (ActivePatientGroupDataContract != value)
                    SetActivePatientGroup(value);
            }
        }

        /// <summary>
        /// Compares nullable Guids, so null to null and X to X are both ignored.
        /// </summary>
        public Guid? ActiveGroup
        {
            get => ActiveGroupIdentifier;
            set
            {
                if (ActiveGroupIdentifier != value)
                    SetActiveGroup(value);
            }
        }



        /// <summary>
        /// The setter passes a null workflow type, so it never activates a consultation context or
        /// publishes the start event; it can only deactivate the previous service when that one had
        /// a recorded workflow type.
        /// </summary>
        public ProfessionalServiceDataContract ActiveProfessionalService
        {
            get => ActiveProfessionalServiceDataContract;
            set
            {
                if (ActiveProfessionalServiceDataContract != value)
                    SetActiveClinicalService(value, null);
            }
        }





        /// <summary>
        /// Null and unchanged values are ignored, so once set the culture name can never be cleared
        /// back to null.
        /// </summary>
        public string ActiveCultureName
        {
            get => _activeCultureName;
            set
            {
                if (value != null && value != _activeCultureName)
                {
                    _activeCultureName = value;
                }
            }
        }

        /// <summary>
        /// Every state except Initialize and Exit also reconfigures the idle timer from
        /// configuration and the fast-access mode.
        /// </summary>
        public ApplicationContextState State
        {
            get => _state;
            protected set
            {
                _state = value;

                if (_state == ApplicationContextState.Initialize || _state == ApplicationContextState.Exit)
                    return;

                // The configured value is in minutes; for example a setting of 15 gives a
                // 15-minute idle interval before the tick locks.
                _inputContextSensitive.Interval = TimeSpan.FromMinutes(this.GetConfiguration<int>(ConfigurationProperty.FastUserAccessIdleTimeout));
                // The timer runs only when fast user access is not disabled and the new state is
                // not Locked.
                _inputContextSensitive.IsEnabled = UserContextManager.FastAccessMode != FastUserAccess.Disable
                                                   && _state != ApplicationContextState.Locked
                                                   && _state != ApplicationContextState.Exit;
            }
        }


        /// <summary>
        /// Returns the cached scheduler or builds it now, using whatever synchronization context
        /// the calling thread has at that moment.
        /// </summary>
        public TaskScheduler UiScheduler
        {
            get
            {
                if (_uiScheduler != null)
                    return _uiScheduler;

                return InitUiTaskScheduler();
            }
            // Lets code in the same assembly replace the shared scheduler for every instance.
            internal set => _uiScheduler = value;
        }

        /// <summary>
        /// Repeats the null check under UiSchedulerLock so that concurrent first callers create
        /// only one scheduler.
        /// </summary>
        private static TaskScheduler InitUiTaskScheduler()
        {
            lock (UiSchedulerLock)
            {
                if (_uiScheduler != null)
                    return _uiScheduler;

                try
                {
                    // Throws InvalidOperationException when the current thread has no
                    // synchronization context.
                    _uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                }
                catch (InvalidOperationException)
                {
                    // Fallback is the scheduler of the currently running task, or the default
                    // scheduler outside a task.
                    _uiScheduler = TaskScheduler.Current;
                }
            }

            return _uiScheduler;
        }

        public Dispatcher UiDispatcher
        {
            get => _uiDispatcher;
            private set => _uiDispatcher = value;
        }

        public FastUserAccess FastUserAccessMode => UserContextManager.FastAccessMode;




        public abstract ApplicationUserDataContract CurrentApplicationUserDataContract { get; }



        /// <summary>
        /// Reference check only; SetActivePatient decides by UniqueId whether the consultation
        /// context moves.
        /// </summary>
        public PatientDataContract ActivePatient
        {
            get => ActivePatientDataContract;
            set
            {
                if (ActivePatientDataContract != value)
                    SetActivePatient(value);
            }
        }

        public IPharmacystResponsible PharmacystResponsible { get; set; }

        public EstablishmentDataContract ActiveEstablishment { get; set; }

        /// <summary>
        /// Replaces the active patient and, only when its identity changes, moves the
        /// ConsultPatient consultation context, refreshes listeners, raises the alert and may reset
        /// the active prescription.
        /// </summary>
        private void SetActivePatient(PatientDataContract patientDataContract)
        {
            // Runs for every value passed in, including null, before the change test.
            PatientPictureHandler.LoadDefaultPicture(patientDataContract);

            // Changed when exactly one side is null or both exist with different UniqueIds; two
            // objects with the same UniqueId count as unchanged, yet the new object still replaces
            // the stored one.
            var isPatientChanged = (ActivePatientDataContract == null && patientDataContract != null) ||
                                   (ActivePatientDataContract != null && patientDataContract == null) ||
                                   (ActivePatientDataContract != null && patientDataContract != null &&
                                    !ActivePatientDataContract.UniqueId.Equals(patientDataContract.UniqueId));

            // Kept so the old patient's consultation context can be deactivated after the field is
            // overwritten.
            var oldPatientContext = ActivePatientDataContract;
            ActivePatientDataContract = patientDataContract;
            if (isPatientChanged)
            {
                // Both helpers skip null, so clearing the patient only deactivates and a first
                // selection only activates.
                DeactivateContextWorkflow(oldPatientContext, WorkflowType.ConsultPatient);
                ActivateContextWorkflow(patientDataContract, WorkflowType.ConsultPatient);

                RefreshPatientContext();

                if (patientDataContract != null)
                {
                    // The alert event goes only to a real patient, never when clearing.
                    UiInvoker.InvokeAction(() => EventManager.Publish(new ShowPatientAlertEvent()));
                }

                // The active prescription is kept only when it belongs to the new patient; this
                // getter can return the active workflow's prescription rather than the stored
                // field. Otherwise it is reset through the ActivePrescriptionService setter.
                if (patientDataContract != null && ActivePrescriptionService != null &&
                    patientDataContract.UniqueId == ActivePrescriptionService.PrescriptionSpecific.PatientUniqueId)
                    return;

                ActivePrescriptionService = null;
            }
        }

        /// <summary>
        /// Each lambda reads ActivePatientDataContract when the UI action runs, not when it is
        /// queued.
        /// </summary>
        private void RefreshPatientContext()
        {
            UiInvoker.InvokeAction(() => EventManager.Publish(new PatientSelectionChangedEvent { ActivePatient = ActivePatientDataContract }));
            UiInvoker.InvokeAction(() => EventManager.Publish(new PatientRefreshSummaryEvent { PatientDataContract = ActivePatientDataContract }));
        }

        /// <summary>
        /// Same change test as for patients on the ConsultPatientGroup context, but the selection
        /// event is published whenever either the old or the new group is non-null, even when the
        /// identity is unchanged.
        /// </summary>
        private void SetActivePatientGroup(GroupDataContract groupDataContract)
        {
            var isPatientGroupChanged = (ActivePatientGroupDataContract == null && groupDataContract != null) ||
                                   (ActivePatientGroupDataContract != null && groupDataContract == null) ||
                                   (ActivePatientGroupDataContract != null && groupDataContract != null &&
                                    !ActivePatientGroupDataContract.UniqueId.Equals(groupDataContract.UniqueId));

            var oldGroupContext = ActivePatientGroupDataContract;

            ActivePatientGroupDataContract = groupDataContract;
            if (isPatientGroupChanged)
            {
                DeactivateContextWorkflow(oldGroupContext, WorkflowType.ConsultPatientGroup);
                ActivateContextWorkflow(groupDataContract, WorkflowType.ConsultPatientGroup);

            }

            // Skipped only for null to null, so clearing an already empty group stays silent.
            if (oldGroupContext != null || groupDataContract != null)
            {
                UiInvoker.InvokeAction(() => EventManager.Publish(new PatientGroupSelectedEvent { SelectedGroup = ActivePatientGroupDataContract }));
            }
        }

        /// <summary>
        /// The three-part test amounts to inequality of the nullable ids: null to X and X to Y
        /// count as changes, X to X does not.
        /// </summary>
        private void SetActiveGroup(Guid? groupIdentifier)
        {
            bool isGroupChange = (!ActiveGroupIdentifier.HasValue && groupIdentifier.HasValue) ||
                                 (ActiveGroupIdentifier.HasValue && !groupIdentifier.HasValue) ||
                                 (ActiveGroupIdentifier.HasValue && groupIdentifier.HasValue && !ActiveGroupIdentifier.Equals(groupIdentifier));

            var oldGroupContext = ActiveGroupIdentifier;

            ActiveGroupIdentifier = groupIdentifier;

            if (isGroupChange)
            {
                DeactivateContextWorkflow(oldGroupContext, WorkflowType.ConsultTransactionGroup);
                ActivateContextWorkflow(groupIdentifier, WorkflowType.ConsultTransactionGroup);

            }

            if (oldGroupContext != null || groupIdentifier != null)
            {
                UiInvoker.InvokeAction(() => EventManager.Publish(new GroupSelectedEvent { SelectedGroup = ActiveGroupIdentifier }));
            }
        }

        /// <summary>
        /// Moves the ManageBalanceOwing consultation context; unlike the group setters it publishes
        /// no event.
        /// </summary>
        private void SetActiveBalanceOwing(Guid? balanceOwingIdentifier)
        {
            bool isBalanceOwingChange = (!ActiveBalanceOwingIdentifier.HasValue && balanceOwingIdentifier.HasValue) ||
                                        (ActiveBalanceOwingIdentifier.HasValue && !balanceOwingIdentifier.HasValue) ||
                                        (ActiveBalanceOwingIdentifier.HasValue && balanceOwingIdentifier.HasValue && !ActiveBalanceOwingIdentifier.Equals(balanceOwingIdentifier));

            var oldBalanceOwingContext = ActiveBalanceOwingIdentifier;

            ActiveBalanceOwingIdentifier = balanceOwingIdentifier;

            if (isBalanceOwingChange)
            {
                DeactivateContextWorkflow(oldBalanceOwingContext, WorkflowType.ManageBalanceOwing);
                ActivateContextWorkflow(balanceOwingIdentifier, WorkflowType.ManageBalanceOwing);
            }
        }

        /// <summary>
        /// Same pattern for the SendToDispenser context, also without an event.
        /// </summary>
        private void SetActiveSendToDispenser(Guid? sendToDispenserUniqueId)
        {
            bool isSendToDispenserChanged = (!ActiveSendToDispenserIdentifier.HasValue && sendToDispenserUniqueId.HasValue) ||
                                            (ActiveSendToDispenserIdentifier.HasValue && !sendToDispenserUniqueId.HasValue) ||
                                            (ActiveSendToDispenserIdentifier.HasValue && sendToDispenserUniqueId.HasValue && !ActiveSendToDispenserIdentifier.Equals(sendToDispenserUniqueId));

            var oldSendToDispenserContext = ActiveSendToDispenserIdentifier;

            ActiveSendToDispenserIdentifier = sendToDispenserUniqueId;

            if (isSendToDispenserChanged)
            {
                DeactivateContextWorkflow(oldSendToDispenserContext, WorkflowType.SendToDispenser);
                ActivateContextWorkflow(sendToDispenserUniqueId, WorkflowType.SendToDispenser);
            }
        }

        /// <summary>
        /// The data-contract and Guid overloads each do nothing on null, so callers can pass a
        /// missing old or new value without checking.
        /// </summary>
        private void ActivateContextWorkflow(DataContractBase dataContract, WorkflowType workflowType)
        {
            if (dataContract == null)
                return;

            WorkflowClientController.ActivateConsultationContext(dataContract.UniqueId, workflowType);
        }

        private void DeactivateContextWorkflow(DataContractBase oldActiveDataContract, WorkflowType workflowType)
        {
            if (oldActiveDataContract == null)
                return;

            WorkflowClientController.DeactivateConsultationContext(oldActiveDataContract.UniqueId, workflowType);
        }

        private void ActivateContextWorkflow(Guid? uniqueId, WorkflowType workflowType)
        {
            if (uniqueId == null)
                return;

            WorkflowClientController.ActivateConsultationContext(uniqueId.Value, workflowType);
        }

        private void DeactivateContextWorkflow(Guid? oldUniqueId, WorkflowType workflowType)
        {
            if (oldUniqueId == null)
                return;

            WorkflowClientController.DeactivateConsultationContext(oldUniqueId.Value, workflowType);
        }

        /// <summary>
        /// None when there is no active patient; otherwise the helper combines the primary
        /// language, passed as text, with the secondary language.
        /// </summary>
        public SoftwareLanguage ActivePatientLanguage => ActivePatient != null ? LanguageHelper.GetPatientLanguage(ActivePatient.Language.ToString(), ActivePatient.SecondaryLanguage) : SoftwareLanguage.None;

        /// <summary>
        /// Pure reference identity: two separately loaded copies of the same prescription are
        /// different instances here.
        /// </summary>
        protected static bool AreSameInstance(PrescriptionServiceDataContract oldService,
                                              PrescriptionServiceDataContract newService)
        {
            return ReferenceEquals(oldService, newService);
        }

        /// <summary>
        /// Same context when the references match, or when CompareInstance matches and either the
        /// old service has a non-empty id or neither side has any DIS number. For example, two
        /// unsaved services (empty id) that compare equal but where one has an Rx DIS number are
        /// different, so the new one is set.
        /// </summary>
        protected static bool AreContextEqual(PrescriptionServiceDataContract oldService,
                                              PrescriptionServiceDataContract newService)
        {
            return AreSameInstance(oldService, newService) ||
                   PrescriptionServiceDataContract.CompareInstance(oldService, newService) &&
                   (oldService.PrescriptionServiceSpecific.UniqueId != Guid.Empty ||
                    AreDisNumbersNullOrEmpty(oldService, newService));
        }

        /// <summary>
        /// True only when all four numbers, Rx and Tx on both services, are null or empty.
        /// </summary>
        protected static bool AreDisNumbersNullOrEmpty(PrescriptionServiceDataContract oldService,
                                                       PrescriptionServiceDataContract newService)
        {
            return string.IsNullOrEmpty(oldService.PrescriptionSpecific.RxDisNumber) &&
                   string.IsNullOrEmpty(newService.PrescriptionSpecific.RxDisNumber) &&
                   string.IsNullOrEmpty(oldService.PrescriptionServiceSpecific.TxDisNumber) &&
                   string.IsNullOrEmpty(newService.PrescriptionServiceSpecific.TxDisNumber);
        }

        /// <summary>
        /// The getter may return an active prescription workflow's prescription, while the setter
        /// compares only against the stored field.
        /// </summary>
        public PrescriptionServiceDataContract ActivePrescriptionService
        {
            get => GetActivePrescription();
            set
            {
                if (AreContextEqual(ActivePrescriptionServiceDataContract, value))
                    return;

                SetActivePrescription(value);
            }
        }

        private PrescriptionServiceDataContract GetActivePrescription()
        {
            // when we are on workflow we will use the active one only when not null, otherwise default behaviour
            if (ActiveWorkflowContext != null && ActiveWorkflowContext.IsPrescriptionWorkflow())
            {
                // Only the read from the workflow context is locked; a null result falls through
                // to the stored field.
                lock (_selectedWorkflowLock)
                {
                    var activePrescription = ActiveWorkflowContext.GetPrescriptionDataContext();

                    if (activePrescription != null)
                        return activePrescription;
                }
            }
            return ActivePrescriptionServiceDataContract;
        }

        /// <summary>
        /// Publishes directly rather than through the UI invoker, carrying the active patient read
        /// at this moment.
        /// </summary>
        private void SetActivePrescription(PrescriptionServiceDataContract value)
        {
            if (AreSameInstance(ActivePrescriptionServiceDataContract, value))
                return;

            ActivePrescriptionServiceDataContract = value;
            EventManager.Publish(new PrescriptionServiceSelectionEvent { ActivePrescriptionService = value, ActivePatient = ActivePatient });
        }

        /// <summary>
        /// Locked only for an ownership item that is not a consultation item, has an owner, and is
        /// not owned by the current user; with no active user it is never locked.
        /// </summary>
        public bool IsWorkflowLocked(IWorkflowDataContext workflowItem)
        {
            var lockOuwership = workflowItem as IOwnershipWorkflowDataContext;
            var consultationOuwership = workflowItem as IConsultationWorkflowDataContext;
            return lockOuwership != null && consultationOuwership == null && lockOuwership.Owner != null && ActiveUser != null &&
                   !lockOuwership.IsOwner(ActiveUser.UserUid);
        }

        /// <summary>
        /// Ownership items are judged by owner match and consultation items by the user's presence
        /// among the observers; an item implementing both is judged as a consultation item.
        /// </summary>
        public bool IsCurrentUserWorkflowOwnerOrObserver(IWorkflowDataContext workflowItem)

        {
            var lockOuwership = workflowItem as IOwnershipWorkflowDataContext;
            var consultationOuwership = workflowItem as IConsultationWorkflowDataContext;

            if (ActiveUser == null)
                return false;

            if (lockOuwership != null && consultationOuwership == null)
                return lockOuwership.Owner != null && lockOuwership.IsOwner(ActiveUser.UserUid);
            if (consultationOuwership != null)
                return (consultationOuwership.Observers != null && consultationOuwership.Observers.Any(item => item.UniqueId == ActiveUser.UserUid) );
            return false;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public IEnumerable<WorkflowItem> UnlockedWorkflows { get { return null; }  }

        /// <summary>
        /// Reading this or ActiveWorkflowContext creates the controller on first use.
        /// </summary>
        public IWorkflowDataContext ActiveWorkflow => WorkflowClientController.ActiveWorkflow;

        protected IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        /// <summary>
        /// Raised at the end of every SetNewWorkflowDataContext call, whichever branch ran.
        /// </summary>
        public MultiThreadEvent<EventArgs> OnActiveWorkflowContextChanged { get; private set; }

        #region Applicative context preparation

        /// <summary>
        /// Clears the patient, group, prescription and professional-service fields directly, so no
        /// consultation context is deactivated here. The controller's own FlushContext follows,
        /// then a patient search starts and the inactive events go out on the UI.
        /// </summary>
        public void FlushAllContext()
        {
            ActiveProfessionalServiceWorkflowType = null;
            ActiveProfessionalServiceDataContract = null;
            ActivePatientGroupDataContract = null;
            ActiveGroupIdentifier = null;
            ActivePrescriptionServiceDataContract = null;
            ActivePatientDataContract = null;

            // Publishes the now-null patient so listeners drop their selection.
            RefreshPatientContext();

            WorkflowClientController.FlushContext();

            WorkflowClientController.StartSearchPatientFile();

            UiInvoker.InvokeAction(() =>
            {
                EventManager.Publish(new ApplicationInactiveEvent());
                EventManager.Publish(new WpfApplicationInactiveEvent());
            });
        }

        #endregion Applicative context preparation

        #region Quitter

        /// <summary>
        /// The previous state is captured before switching to Exit, which leaves the idle timer
        /// untouched.
        /// </summary>
        public void Exit()
        {
            var lastState = State;
            State = ApplicationContextState.Exit;
            // On the logout path InactivateApplication already killed the viewer and started the
            // hub disconnect, so these steps run only for other previous states.
            if (lastState != ApplicationContextState.Logout)
            {
                WorkflowClientController.SetActiveWorkflowContext(new ActiveWorkflowParameters(null), false, null);
                VisualiseurHelper.Kill(ServiceLocator.Current.GetInstance<IApplicationLogger>(), ActiveUser);
                // Runs synchronously here, whereas InactivateApplication starts the same
                // disconnect on a task.
                SilexUsbHub.DisconnectAll(this.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubVId), this.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubIp), this.GetConfiguration<bool>(ConfigurationProperty.UsbNetworkHubActivate));
            }

            CyvivexClientInstanceMetricHelper.UnRegisterCyvivexInstance();
            // Passes whether the user context is still active.
            UserContextManager.CloseSession(_userContextSensitive.IsActive);
        }

        public bool IsApplicationInactive { get; set; }

        public void Lock(bool userInitiated, bool sleepInitiated)
        {
            // Returns at once when lock mode is off, the session is already locked or logged out,
            // or logon is in create-user or reset-password mode.
            if (!UserContextManager.IsLockModeActive
                || _userContextSensitive.IsLocked
                || _userContextSensitive.IsLogout
                || UserContextManager.IsLogonModeCreateUserOrResetPassword)
                return;

            lock (_applicationStateObject)
            {
                // Re-checked under the lock so that two callers, such as the idle timer and a
                // session event, cannot both inactivate.
                if (_userContextSensitive.IsLocked)
                    return;

                // If the controller refuses to leave the current work, nothing is locked and the
                // state is unchanged.
                if (!InactivateApplication())
                    return;

                _userContextSensitive.Lock();

                // InactivateApplication set the flag true; it is cleared once the user context is
                // locked.
                IsApplicationInactive = false;
            }


            // The State setter turns the idle timer off for Locked.
            State = ApplicationContextState.Locked;

            // Set inside the UI action when LockSession returns false and the application shuts
            // down; the method then returns without restoring Ready.
            bool isShutDown = false;
            UiInvoker.InvokeAction(() =>
            {
                // The lock context carries the initiator flags and two configured delays: the
                // logoff inactivity delay and the fast-access idle timeout.
                if (!UserContextManager.LockSession(new Infrastructure.Client.Security.LockContext()
                {
                    UserInitiated = userInitiated,
                    SleepInitiated = sleepInitiated,
                    LogoutInactivityDelay = this.GetConfiguration<int>(ConfigurationProperty.LogoffInactivityDelay),
                    LockInactivityDelay = this.GetConfiguration<int>(ConfigurationProperty.FastUserAccessIdleTimeout)
                }))
                {
                    Application.Current.Shutdown();
                    isShutDown = true;
                }
            });

            if (isShutDown)
                return;

            // Back in Ready, the State setter re-enables the idle timer when fast access allows
            // it, and workflow items are refreshed.
            State = ApplicationContextState.Ready;
            WorkflowClientController.RefreshWorkflowItems();
        }

        public void Sleep()
        {
            // Marks the session asleep before anything else; an already locked session is left as
            // it is.
            _userContextSensitive.IsSleep = true;

            if (_userContextSensitive.State == SessionState.Lock)
                return;

            // With fast user access disabled the user is logged out first; Lock is still called
            // with the sleep flag, and its own guards decide whether it does anything.
            if (FastUserAccessMode == FastUserAccess.Disable)
                Logout(false);

            Lock(false, true);
        }

        public void Resume()
        {
            // Does nothing without a user context, when it is already active, or while the session
            // is locked.
            if (_userContextSensitive == null
                || _userContextSensitive.IsActive
                || _userContextSensitive.State == SessionState.Lock)
                return;

            // The system session is renewed and the user reactivated before the sleep flag is
            // cleared.
            UserContextManager.RenewSystemSession();
            _userContextSensitive.Active();

            _userContextSensitive.IsSleep = false;
            //Reset une nouvelle instance du OwnerID, Sinon le processor et le QMS coexiste sur la mme station
            WorkflowClientController.ResetOwnerObserver();

            State = ApplicationContextState.Ready;
            WorkflowClientController.RefreshWorkflowItems();
        }


        public void Logout(bool userInitiated)
        {
            // Unlike Lock there is no guard on lock mode or current state; the only early exit is
            // a refused inactivation.
            lock (_applicationStateObject)
            {
                if (!InactivateApplication())
                    return;

                _userContextSensitive.Logout();

                IsApplicationInactive = false;
            }

            // Stays Logout while the logout session runs; a false result shuts the application
            // down, otherwise the state returns to Ready.
            State = ApplicationContextState.Logout;
            bool isShutDown = false;
            UiInvoker.InvokeAction(() =>
            {
                if (!UserContextManager.LogoutSession(true))
                {
                    Application.Current.Shutdown();
                    isShutDown = true;
                }
            });

            if (isShutDown)
                return;

            State = ApplicationContextState.Ready;
            WorkflowClientController.RefreshWorkflowItems();
        }

        /// <summary>
        /// Shared teardown for Lock and Logout: mark inactive, forget sent headers, tell listeners
        /// to leave the patient consultation, then let the controller veto by failing the
        /// patient-search switch. Subscriptions are dropped and inactive events sent only after
        /// that check passes.
        /// </summary>
        private bool InactivateApplication()
        {
            IsApplicationInactive = true;

            AuthHeaderSent.Clear();

            EventManager.Publish(new BeforeLeavingPatientConsultationEvent());

            if (!WorkflowClientController.StartSearchPatientFileBeforeInactivateApplication())
            {
                // On a veto the inactive flag is rolled back; nothing has been unsubscribed yet.
                IsApplicationInactive = false;
                return false;
            }

            WorkflowClientController.UnsubscribeDsq();
            WorkflowClientController.UnSubscribeProviderStatusUpdates();
            WorkflowClientController.UnSubscribeWorkflowServerStarted();

            SendApplicationInactiveEvent();

            VisualiseurHelper.Kill(ServiceLocator.Current.GetInstance<IApplicationLogger>(), ActiveUser);

            // manage the run of hub monitoring, in other thread to make a faster logoff
            string usbNetworkHubVId = this.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubVId);
            string usbNetworkHubIp = this.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubIp);
            bool usbNetworkHubActivate = this.GetConfiguration<bool>(ConfigurationProperty.UsbNetworkHubActivate);
            // Settings are read on the calling thread and captured, so the task only performs the
            // disconnect.
            TaskManager.StartNew<TaskParameter>(_ => SilexUsbHub.DisconnectAll(usbNetworkHubVId, usbNetworkHubIp, usbNetworkHubActivate), new TaskParameter());
            return true;
        }

        /// <summary>
        /// Publishes inactive events only when both portal settings are non-empty; the logout path
        /// is resolved relative to the portal base by Uri's relative-resolution rules.
        /// </summary>
        private void SendApplicationInactiveEvent()
        {
            var administrativePortalUrl = this.GetConfiguration<string>(ConfigurationProperty.AdministrativePortalUrl);
            var administrativePortalLogoutUrl = this.GetConfiguration<string>(ConfigurationProperty.AdministrativePortalLogoutUrl);
            if (!string.IsNullOrEmpty(administrativePortalUrl) && !string.IsNullOrEmpty(administrativePortalLogoutUrl))
            {
                Uri administrativePortalLogoutUri = new Uri(new Uri(administrativePortalUrl), administrativePortalLogoutUrl);
                UiInvoker.InvokeAction(() =>
                {
                    EventManager.Publish(new ApplicationInactiveEvent { AdministrativePortalLogoutUri = administrativePortalLogoutUri });
                    EventManager.Publish(new WpfApplicationInactiveEvent());
                });
            }
        }

        /// <summary>
        /// A header is created only the first time each link type asks since the last inactivation;
        /// later calls return null.
        /// </summary>
        public Infrastructure.Client.Security.AuthorizationHeader GetAuthorizationHeader(BrowserTypeLink browserTypeLink)
        {
            Infrastructure.Client.Security.AuthorizationHeader authorizationHeader = null;

            if (!AuthHeaderSent.Contains(browserTypeLink))
            {
                // Wraps the compressed form of the active user's token.
                authorizationHeader = new Infrastructure.Client.Security.AuthorizationHeader(new CredentialToken { Token = ActiveUser.Token }.CompressedToken);
                AuthHeaderSent.Add(browserTypeLink);
            }

            return authorizationHeader;
        }

        #endregion

        #endregion IApplicationContext members


        /// <summary>
        /// Virtual so subclasses can change activation; the base passes false and null for the
        /// controller's other two arguments.
        /// </summary>
        public virtual void SetActiveWorkflowContext(ActiveWorkflowParameters activeWorkflowParameters)
        {
            WorkflowClientController.SetActiveWorkflowContext(activeWorkflowParameters, false, null);
        }

        /// <summary>
        /// Chooses one context from the workflow and clears the rest, in this priority:
        /// professional-service workflow, master data context, patient group id, consultation info
        /// profile id, balance owing, send to dispenser, patient id, nothing.
        /// </summary>
        public void SetNewWorkflowDataContext(IWorkflowDataContext workflowDataContext)
        {
            IWorkflowDataContext masterDataContext = null;
            Guid? masterGroupId = null;
            Guid? masterConsultationInfoProfileId = null;
            Guid? balanceOwingId = null;
            Guid? sendToDispenserId = null;
            Guid? masterPatientId = null;


            IMasterWorkflowDataContext masterWorkflowDataContext = null;
            if (workflowDataContext != null)
            {
                // Runs only for a non-null workflow context; GetGroupIdentifier fills all five ids
                // and returns the master data context.
                masterWorkflowDataContext = WorkflowClientController.GetMasterWorkflowDataContext(workflowDataContext);

                masterDataContext = masterWorkflowDataContext.GetGroupIdentifier(out masterGroupId,
                                                                                           out masterConsultationInfoProfileId,
                                                                                           out balanceOwingId,
                                                                                           out sendToDispenserId,
                                                                                           out masterPatientId);
            }

            // Professional-service workflows set only the clinical service, leaving the patient
            // and group contexts as they were.
            if (workflowDataContext != null && (workflowDataContext.WorkflowType == WorkflowType.GenericProfessionalService
                                                || workflowDataContext.WorkflowType == WorkflowType.ProvisionOfServiceValidation
                                                || workflowDataContext.WorkflowType == WorkflowType.ProfessionalServiceNoteProviderSearch
                                                || workflowDataContext.IsProfessionalServiceNoteWorkflow))
            {
                object supDataContext;
                var activeDataContext = workflowDataContext.GetProfessionalDataContext(out supDataContext);

                SetActiveClinicalService(activeDataContext != null ? activeDataContext.DataContract : null, workflowDataContext.WorkflowType);
            }
            else if (masterDataContext != null)
            {
                // The patient comes from the master data context, except on a CreatePatient
                // workflow where it is cleared.
                SetActivePatientGroup(null);
                SetActiveGroup(null);
                SetActiveClinicalService(null);
                SetActivePatient(IsOnCreatePatientWorkflow(workflowDataContext) ? null : masterDataContext.GetPatientDataContract());
                SetActiveBalanceOwing(null);
                SetActiveSendToDispenser(null);
            }
            else if (masterGroupId != null)
            {
                SetActivePatient(null);
                SetActiveClinicalService(null);
                SetActiveGroup(null);
                // The group data contract is taken from the master workflow context, not built
                // from the id.
                SetActivePatientGroup(masterWorkflowDataContext.GetGroupDataContract());
                SetActiveBalanceOwing(null);
                SetActiveSendToDispenser(null);
            }
            else if (masterConsultationInfoProfileId != null)
            {
                SetActivePatient(null);
                SetActiveClinicalService(null);
                SetActivePatientGroup(null);
                SetActiveGroup(masterConsultationInfoProfileId);
                SetActiveBalanceOwing(null);
                SetActiveSendToDispenser(null);
            }
            else if (balanceOwingId != null)
            {
                SetActivePatient(null);
                SetActiveClinicalService(null);
                SetActivePatientGroup(null);
                SetActiveGroup(null);
                SetActiveBalanceOwing(balanceOwingId);
                SetActiveSendToDispenser(null);
            }
            else if (sendToDispenserId != null)
            {
                SetActivePatient(null);
                SetActiveClinicalService(null);
                SetActivePatientGroup(null);
                SetActiveGroup(null);
                SetActiveBalanceOwing(null);
                SetActiveSendToDispenser(sendToDispenserId);
            }
            else if (masterPatientId != null)
            {
                // A patient id without a master data context clears every context, like the final
                // branch.
                SetActivePatientGroup(null);
                SetActiveGroup(null);
                SetActiveClinicalService(null);
                SetActivePatient(null);
                SetActiveBalanceOwing(null);
                SetActiveSendToDispenser(null);
            }
            else
            {
                // When nothing is identified every context is cleared; setters going from null to
                // null publish nothing.
                SetActiveClinicalService(null);
                SetActivePatient(null);
                SetActivePatientGroup(null);
                SetActiveGroup(null);
                SetActiveBalanceOwing(null);
                SetActiveSendToDispenser(null);
            }

            // Raised for every call, including one with a null workflow context.
            OnActiveWorkflowContextChanged.RaiseEvent(this, new EventArgs());
        }

        /// <summary>
        /// Sets the clinical service. Can defined <code>null</code> to clear the context. Otherwise no.
        /// </summary>
        /// <param name="professionalService">The professional service.</param>
        /// <param name="workflowType">Type of the workflow.</param>
        private void SetActiveClinicalService(ProfessionalServiceDataContract professionalService, WorkflowType? workflowType = null)
        {
            // Same identity test as for patients, using the professional service UniqueId.
            var isClinicalServiceChanged = (ActiveProfessionalServiceDataContract == null && professionalService != null) ||
                                           (ActiveProfessionalServiceDataContract != null && professionalService == null) ||
                                           (ActiveProfessionalServiceDataContract != null && professionalService != null && !ActiveProfessionalServiceDataContract.UniqueId.Equals(professionalService.UniqueId));

            var oldActiveProfessionalServiceContext = ActiveProfessionalServiceDataContract;
            var oldProfessionalServiceWorkflowType = ActiveProfessionalServiceWorkflowType;

            ActiveProfessionalServiceDataContract = professionalService;
            // The workflow type is stored with the service so the matching consultation context
            // can be deactivated later; with no stored type nothing is deactivated.
            ActiveProfessionalServiceWorkflowType = workflowType;

            if (isClinicalServiceChanged)
            {
                if (oldProfessionalServiceWorkflowType != null)
                    DeactivateContextWorkflow(oldActiveProfessionalServiceContext, (WorkflowType)oldProfessionalServiceWorkflowType);

                // Activation needs both a workflow type and a non-null service, since the helper
                // skips null.
                if (workflowType != null)
                    ActivateContextWorkflow(professionalService, (WorkflowType)workflowType);
            }

            // Is a professional services workflow
            if (workflowType != null)
            {
                // when professional service is null, it's a determination phase
                if (professionalService != null || workflowType == WorkflowType.GenericProfessionalService)
                {
                    // we must publish event to load on the good screen
                    UiInvoker.InvokeAction(() => EventManager.Publish(new StartProfessionalServicesEvent()));
                }
            }
        }


        #region Context relative to ProvisionOfServices Workflow

        /// <summary>
        /// Same value as ActiveWorkflow: the controller's active workflow.
        /// </summary>
        public IWorkflowDataContext ActiveWorkflowContext => WorkflowClientController.ActiveWorkflow;


        private static bool IsOnCreatePatientWorkflow(IWorkflowDataContext workflowDataContext)
        {
            return workflowDataContext != null && workflowDataContext.WorkflowType == WorkflowType.CreatePatient;
        }

        #endregion Context relative to ProvisionOfServices Workflow


        #region Workflow related objects

        public object ActiveView
        {
            get => _activeView;
            protected set
            {
                // Assigns every time except when the same non-null reference is given again.
                if (_activeView == null || _activeView != value)
                    _activeView = value;
            }
        }

        public string ActiveViewKey { get; protected set; }

        public IUserContext ActiveUser => UserContextManager.Current;

        /// <summary>
        /// True only when an active user, a responsible pharmacist and its health professional all
        /// exist and the health professional ids match.
        /// </summary>
        public bool ActiveUserIsResponsible => ActiveUser != null
                                               && PharmacystResponsible != null
                                               && PharmacystResponsible.HealthProfessional != null
                                               && ActiveUser.HealthProfessionalUid == PharmacystResponsible.HealthProfessional.UniqueId;

        /// <summary>
        /// Read from configuration on every access.
        /// </summary>
        public EnumCanadaProvince ActiveProvince => this.GetConfiguration<EnumCanadaProvince>(ConfigurationProperty.Province);

        /// <summary>
        /// Reads and writes pass straight through to the user context manager.
        /// </summary>
        public DisCredential ActiveDisCredential
        {
            get => UserContextManager.UserDisCredential;
            set => UserContextManager.UserDisCredential = value;
        }

        public bool DisUserWorkingOffline { get; set; }

        public bool DisUserLogged { get; set; }

        public DateTime? WorkDate { get; set; }

        public abstract T GetConfiguration<T>(Guid parameterUniqueId);

        public abstract T GetConfiguration<T>(Guid parameterUniqueId, ConfigurationCategory specificConfigurationCategory);

        public abstract ConfigurationDataContract GetConfiguration(Guid parameterUniqueId);

        public abstract void UpdateConfigurationCache<T>(Guid parameterUniqueId, T value);


        #region ConfigurationRelated
        /// <summary>
        /// Plain flag with no side effects; nothing in this class reads it.
        /// </summary>
        public bool IsPatientPortalOffline
        {
            get => _isPatientPortalDeactivated;
            set => _isPatientPortalDeactivated = value;
        }

        public bool CanSearchInLinkedPharmacies
        {
            get
            {
                // Read as OnDemandService flags on every access; without the LinkedPharmacies flag
                // the result is false whatever the role.
                var onDemandFunctionsActivation = this.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation);

                // Needs both the on-demand flag and the linked pharmacies search role.
                return onDemandFunctionsActivation.HasFlag(OnDemandService.LinkedPharmacies)
                       && UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.LinkedPharmaciesSearch);
            }
        }

        public bool IsAutomaticDispensersMenuEnabled
        {
            get
            {
                // Both the configuration switch and the AutomaticDispenserMenu role must be
                // present.
                return this.GetConfiguration<bool>(ConfigurationProperty.EnableAutomaticDispenser)
                       && UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.AutomaticDispenserMenu);
            }
        }

        public abstract bool HasPharmacyLinkPatientNetworkThirdPartyConfiguration();

        #endregion

        #endregion Workflow related objects


        #region DUR



        /// <summary>
        /// Implemented by subclasses, which supply the key for the given session key type.
        /// </summary>
        public abstract string GetVigilanceKey(SessionKeyType sessionKeyType, bool forceNewSession);

        public abstract void ResetVigilanceKey();
        #endregion DUR


        #region OldRamqNumberClaimingActive
        public abstract bool IsOldRamqNumberClaimingActive { get; }
        #endregion

        /// <summary>
        /// Workstation, tenant, on-demand and user lookups are all supplied by subclasses.
        /// </summary>
        public abstract WorkStationDataContract GetCurrentWorkstation();

        public abstract WorkStationDataContract[] GetAllWorkstations();

        public abstract TenantDataContract GetCurrentWorkstationTenant();

        public abstract bool IsOnDemandServiceActive(OnDemandService onDemandService);

        public abstract bool IsVirtualVisitActive();

        public abstract bool IsWorkOrderActive();

        public abstract ButtonHardCodedCollection GetButtonHardCodedCollection();

        public abstract ApplicationUserDataContract[] GetAllCurrentTenantUsers();


        public abstract bool AmIAllowedToSeeRxDsqSummary();

    }
}

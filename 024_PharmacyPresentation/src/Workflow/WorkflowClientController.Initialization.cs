/*
 * Coordinates the client side of pharmacy workflows: the constructor stores lazily resolved
 * workflow proxies and helpers, creates the controller's event channels and shared dictionaries,
 * and starts a background thread that runs DoSetCurrentMasterWorkflow. InitializeCore then
 * attaches this controller's created and ended handlers to most proxies, runs the base
 * initialization, refreshes workflow items and subscribes to the DSQ, provider status and workflow
 * server channels. Incoming messages on those channels and the user-disconnect and password-change
 * results set the DIS login and offline flags on the application context and republish them as
 * events. The unsubscribe methods only act while a current user context exists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Windows;
using EO.WebBrowser;
using Infrastructure.Client.Security;
using Infrastructure.Common.Event;
using Infrastructure.Common.Notification;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Argument;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.DIS;
using Infrastructure.Workflow.Client.Interface.Dispenser;
using Infrastructure.Workflow.Client.Interface.Group;
using Infrastructure.Workflow.Client.Interface.Patient;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.UnityExtensions;
using Newtonsoft.Json;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Pharmacy.DataContract.Workflow.Definition.Group;
using Pharmacy.DataContract.Workflow.Definition.Patient;
using Pharmacy.DataContract.Workflow.Definition.Prescription;
using Pharmacy.DataContract.Workflow.Definition.Printing;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Workflow
{
	public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider, IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
	{
		/// <summary>
		/// Builds shared state in a fixed order. The locks and dictionaries are created before any
		/// subscription or thread starts. Event manager subscriptions are made here rather than in
		/// InitializeCore, so management-view and linked-pharmacy import events are handled from
		/// construction onward. Field initializers run before this body, so the queues and wait
		/// handles declared at the end of the class already exist when the background thread
		/// starts.
		/// </summary>
		public WorkflowClientController(IWorkflowClientManager workflowClientManager, IApplicationContext applicationContext, IEventManager eventManager, Func<IViewFactory> viewFactoryFactory, Func<IUserContextManager> userContextManagerFactory, Func<IViewportManager> viewportManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IConsultPatientWorkflowProxy> consultPatientWorkflowProxyFactory, Func<ICreatePatientWorkflowProxy> createPatientWorkflowProxyFactory, Func<IUpdatePrescriptionServiceWorkflowProxy> updatePrescriptionServiceWorkflowProxy, Func<IUserConnectWorkflowProxy> userConnectWorkflowProxy, Func<IUserDisconnectWorkflowProxy> userDisconnectWorkflowProxy, Func<IChangeUserPasswordWorkflowProxy> changeUserPasswordWorkflowProxy, Func<IUserPreferenceWorkflowProxy> userPreferenceWorkflowProxy, Func<IDisPatientSearchWorkflowProxy> disPatientSearchWorkflowProxy, Func<IPrintingWorkflowProxy> printWorkflowProxy, Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxy, Func<IPrescribeAcceptedERarPrescriptionWorkflowProxy> prescribeAcceptedERarPrescriptionWorkflowProxyFactory, Func<IPatientDataHandler> patientDataHandlerFactory, Func<IApplicationLogger> applicationLogger, Func<IConsultPatientGroupWorkflowProxy> consultPatientGroupWorkflowProxyFactory, Func<IDisDataHandler> disDataHandlerFunc, Func<IPharmacyCdmServiceSimpleClient> cdmClient, Func<IConsultTransactionGroupWorkflowProxy> consultTransactionGroupWorkflowProxyFactory, Func<IManageBalanceOwingWorkflowProxy> manageBalanceOwingWorkflowProxyFactory, Func<IBatchPreAuthorizedRefillsWorkflowProxy> batchPreAuthorizedRefillsWorkflowProxyFactory, Func<ISendToDispenserWorkflowProxy> sendToDispenserWorkflowProxy, Func<IShellPatientDetailViewModel> shellPatientDetailViewModel, Func<ICreatePrescriptionWorkflowProxy> createPrescriptionWorkflowProxy, Func<IUpdatePatientWorkflowProxy> updatePatientWorkflowProxyFactory, Func<IRefillPrescriptionWorkflowProxy> refillPrescriptionWorkflowProxy, Func<IManageDashboardTileWorkflowProxy> manageDashboardTileWorkflowProxy) : base(userContextManagerFactory, clientProxyFactory)
		{
			this._masterWorkflowLock = new object();
			this._notificationLock = new object();
			this._cdmClient = cdmClient;
			this.WorkflowsLastNotificationSequenceId = new ConcurrentDictionary<Guid, WorkflowClientController.NotificationLastStatus>();
			this.WorkflowList = new ConcurrentDictionary<Guid, WorkflowClientController.MasterWorkflow>();
			this._workflowClientManager = workflowClientManager;
			this._workflowClientManager.OnConnectionReestablished += this.OnWorkflowClientConnectionReestablished;
			// ManageException is the error callback for the queue manager, so queue failures go
			// through the controller's own exception handling.
			this._workflowQueueManager = new WorkflowQueueManager(new Action<Exception>(this.ManageException));
			this._applicationContext = applicationContext;
			// Each Lazy wrapper delays calling its container factory until the first Value access.
			// In the default thread-safe mode of Lazy<T>, the factory runs once even if several
			// threads ask for the value at the same moment.
			this._viewFactoryFactory = new Lazy<IViewFactory>(viewFactoryFactory);
			this._viewportManagerFactory = new Lazy<IViewportManager>(viewportManagerFactory);
			this._consultPatientWorkflowFactory = new Lazy<IConsultPatientWorkflowProxy>(consultPatientWorkflowProxyFactory);
			this._createPatientWorkflowFactory = new Lazy<ICreatePatientWorkflowProxy>(createPatientWorkflowProxyFactory);
			this._updatePatientWorkflowFactory = new Lazy<IUpdatePatientWorkflowProxy>(updatePatientWorkflowProxyFactory);
			this._updatePrescriptionServiceWorkflowProxy = new Lazy<IUpdatePrescriptionServiceWorkflowProxy>(updatePrescriptionServiceWorkflowProxy);
			this._createPrescriptionWorkflowProxy = new Lazy<ICreatePrescriptionWorkflowProxy>(createPrescriptionWorkflowProxy);
			this._userConnectWorkflowProxy = new Lazy<IUserConnectWorkflowProxy>(userConnectWorkflowProxy);
			this._userDisconnectWorkflowProxy = new Lazy<IUserDisconnectWorkflowProxy>(userDisconnectWorkflowProxy);
			this._changeUserPasswordWorkflowProxy = new Lazy<IChangeUserPasswordWorkflowProxy>(changeUserPasswordWorkflowProxy);
			this._userPreferenceWorkflowProxy = new Lazy<IUserPreferenceWorkflowProxy>(userPreferenceWorkflowProxy);
			this._disPatientSearchWorkflowProxy = new Lazy<IDisPatientSearchWorkflowProxy>(disPatientSearchWorkflowProxy);
			this._printWorkflowProxy = new Lazy<IPrintingWorkflowProxy>(printWorkflowProxy);
			this._printingWithoutConsultationWorkflowProxy = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxy);
			this._patientDataHandlerFactory = new Lazy<IPatientDataHandler>(patientDataHandlerFactory);
			this._prescribeAcceptedERarPrescriptionWorkflowFactory = new Lazy<IPrescribeAcceptedERarPrescriptionWorkflowProxy>(prescribeAcceptedERarPrescriptionWorkflowProxyFactory);
			this._consultPatientGroupWorkflowFactory = new Lazy<IConsultPatientGroupWorkflowProxy>(consultPatientGroupWorkflowProxyFactory);
			this._consultTransactionGroupWorkflowFactory = new Lazy<IConsultTransactionGroupWorkflowProxy>(consultTransactionGroupWorkflowProxyFactory);
			this._manageBalanceOwingWorkflowProxy = new Lazy<IManageBalanceOwingWorkflowProxy>(manageBalanceOwingWorkflowProxyFactory);
			this._batchPreAuthorizedRefillsWorkflowProxyFactory = new Lazy<IBatchPreAuthorizedRefillsWorkflowProxy>(batchPreAuthorizedRefillsWorkflowProxyFactory);
			this._sendToDispenserWorkflowProxy = new Lazy<ISendToDispenserWorkflowProxy>(sendToDispenserWorkflowProxy);
			this._refillPrescriptionWorkflowProxy = new Lazy<IRefillPrescriptionWorkflowProxy>(refillPrescriptionWorkflowProxy);
			this._manageDashboardTileWorkflowProxy = new Lazy<IManageDashboardTileWorkflowProxy>(manageDashboardTileWorkflowProxy);
			this._shellPatientDetailViewModel = new Lazy<IShellPatientDetailViewModel>(shellPatientDetailViewModel);
			this._onMilestoneUpdated = new MultiThreadEvent<MilestoneUpdateArgument>();
			this._onWorkflowItemCollectionUpdated = new MultiThreadEvent<List<IWorkflowDataContext>>();
			this._onWorkflowCreated = new MultiThreadEvent<WorkflowCreateEventArgs>();
			this._onWorkflowDeleted = new MultiThreadEvent<WorkflowDeleteEventArgs>();
			this._onWorkflowRefresh = new MultiThreadEvent<WorkflowRefreshEventArgs>();
			this._onWorkflowRefreshNotifications = new MultiThreadEvent<WorkflowRefreshEventArgs>();
			this._onWorkflowRefreshState = new MultiThreadEvent<WorkflowRefreshEventArgs>();
			this._onWorkflowSlaveCreated = new MultiThreadEvent<WorkflowSlaveArgument>();
			this._onWorkflowSlaveCancelled = new MultiThreadEvent<WorkflowSlaveArgument>();
			this._onWorkflowSlaveCompleted = new MultiThreadEvent<WorkflowSlaveArgument>();
			this._onPrescriptionServicePersisted = new MultiThreadEvent<PrescriptionServiceDataContract>();
			this._onWorkflowDataContextStatusChangedHandler = new MultiThreadEvent<WorkflowDataContextStatusChanged>();
			this._eventManager = eventManager;
			// The OpenManagementViewEvent payload is not read by the handler; any publication of
			// this event opens the group creation view.
			eventManager.Subscribe<OpenManagementViewEvent>(new Action<OpenManagementViewEvent>(this.OpenGroupCreationView));
			eventManager.Subscribe<ImportFromLinkedPharmacyEvent>(new Action<ImportFromLinkedPharmacyEvent>(this.OnImportFromLinkedPharmacy));
			this._applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
			this._disDataHandler = new Lazy<IDisDataHandler>(disDataHandlerFunc);
			// The worker thread's entry point is DoSetCurrentMasterWorkflow, run at normal
			// priority.
			BackgroundThreadParameters backgroundThreadParameters = new BackgroundThreadParameters(new ThreadStart(this.DoSetCurrentMasterWorkflow), 0, ThreadPriority.Normal);
			this.MasterWorkflowBackgroundWorker = new BackgroundThread(backgroundThreadParameters);
			// Exceptions raised on the worker thread are logged with the
			// MasterWorkflowBackgroundWorkerError code and the current user context instead of
			// being lost with the thread.
			this.MasterWorkflowBackgroundWorker.OnException.Event += delegate(object sender, Exception exception)
			{
				this.ApplicationLogger.LogError(exception, ErrorCode.MasterWorkflowBackgroundWorkerError, base.UserContextManager.Current);
			};
			// Minimum master wait time of 100 milliseconds.
			this._minimumMasterWaitTime = TimeSpan.FromMilliseconds(100.0);
			// Started as the last step, so every field assigned above is already set when the
			// thread begins running.
			this.MasterWorkflowBackgroundWorker.Start(null);
		}

		/// <summary>
		/// Returns the context that was injected into the constructor.
		/// </summary>
		public IApplicationContext GetApplicationContext()
		{
			return this._applicationContext;
		}

		/// <summary>
		/// Clears the current workflow context, active patient and active group first, so the
		/// management view does not open over a previous selection. The browser address is the
		/// configured administrative portal URL with CreateGroupUrlPrefix appended, and it is sent
		/// with that portal's authorization header. The view parameters turn off browsing, closing
		/// and pop-out, and force a refresh on every open. The view is shown with Guid.Empty as its
		/// workflow id.
		/// </summary>
		private void OpenGroupCreationView(OpenManagementViewEvent openManagementViewEvent)
		{
			this.ResetWorkflowContext();
			this.ResetActivePatient();
			this.ResetActiveGroup();
			PresentationModule.CreateManagementBrowserView(this.ViewFactory);
			WebAddress webAddress = new WebAddress
			{
				Address = this._applicationContext.GetConfiguration<string>(ConfigurationProperty.AdministrativePortalUrl) + WorkflowClientController.CreateGroupUrlPrefix,
				AuthorizationHeader = this._applicationContext.GetAuthorizationHeader(BrowserTypeLink.AdministrativePortal),
				TypeLink = BrowserTypeLink.AdministrativePortal
			};
			ViewParameterCollection parameters = new ViewParameterCollection
			{
				{
					"CanBrowse",
					false
				},
				{
					"CanClose",
					false
				},
				{
					"ShowPopOut",
					false
				},
				{
					"ForceRefresh",
					true
				},
				{
					"Address",
					webAddress
				}
			};
			ShowView(ViewportViews.ManagementView, parameters, default(Guid));
		}

		private void OnWorkflowClientConnectionReestablished(object sender, WorkflowClientConnectArgument connectArg)
		{
		}

		/// <summary>
		/// Reads ActiveUser.TenantId from the application context, so an active user must be set
		/// before this runs; InitializeCore calls it first.
		/// </summary>
		protected void InitializeCommand()
		{
			new Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand(ReceiveWorkflowCommandType.NotificationAvailable, this._applicationContext.ActiveUser.TenantId);
		}

		/// <summary>
		/// The proxy handlers are attached before base.InitializeCore, so they are in place before
		/// the base initialization and the later refresh and channel subscriptions run. The hookups
		/// differ by proxy. ManageBalanceOwing, SendToDispenser and PrintingWithoutConsultation
		/// only report their end. PrescribeAcceptedERar only reports its creation, through its own
		/// callback. ChangeUserPassword ends through a dedicated handler. UserConnect and
		/// UserPreference also forward request-data initialization, and UserDisconnect alone
		/// forwards workflow events.
		/// </summary>
		public override void InitializeCore()
		{
			this.InitializeCommand();
			this.CreatePatientWorkflowProxy.OnCreated.Event += this.OnMasterWorkflowCreated;
			this.CreatePatientWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.UserConnectWorkflowProxy.OnCreated.Event += this.OnMasterWorkflowCreated;
			this.UserConnectWorkflowProxy.OnInitializeRequestData.Event += this.OnInitializeRequestDataOnEvent;
			this.UserConnectWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.UserDisconnectWorkflowProxy.OnCreated.Event += this.OnMasterWorkflowCreated;
			this.UserDisconnectWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.UserDisconnectWorkflowProxy.OnWorkflowEvent.Event += this.OnMasterWorkflowEvent;
			this.UserPreferenceWorkflowProxy.OnCreated.Event += this.OnMasterWorkflowCreated;
			this.UserPreferenceWorkflowProxy.OnInitializeRequestData.Event += this.OnInitializeRequestDataOnEvent;
			this.UserPreferenceWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.DisPatientSearchWorkflowProxy.OnCreated.Event += this.OnMasterWorkflowCreated;
			this.DisPatientSearchWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.PrescribeAcceptedERarPrescriptionWorkflowProxy.OnCreated.Event += this.CreationPrescribeAcceptedERarPrescriptionWorkflowCallBack;
			this.ConsultPatientGroupWorkflowProxy.OnCreated.Event += this.OnMasterWorkflowCreated;
			this.ConsultPatientGroupWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.ConsultTransactionGroupWorkflowProxy.OnCreated.Event += this.OnMasterWorkflowCreated;
			this.ConsultTransactionGroupWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.ManageBalanceOwingWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.SendToDispenserWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			this.ChangeUserPasswordWorkflowProxy.OnEnded.Event += this.OnChangeUserPasswordWorkflowProxyEnded;
			this.PrintingWithoutConsultationWorkflowProxy.OnEnded.Event += this.OnMasterWorkflowEnded;
			base.InitializeCore();
			this.RefreshWorkflowItems();
			this.SubscribeDsq();
			this.SubscribeProviderStatusUpdates();
			this.SubscribeWorkflowServerStarted();
		}

		/// <summary>
		/// Sets the DIS flags to logged in and online only when the PasswordChanged output is
		/// present and true; otherwise the flags stay as they were. DisOnlineEvent is published in
		/// every case, so listeners refresh even after a failed change. The output value must be a
		/// boxed bool, or the cast throws.
		/// </summary>
		private void OnChangeUserPasswordWorkflowProxyEnded(object sender, WorkflowEnd workflowEnd)
		{
			if (workflowEnd.Outputs.ContainsKey(ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordPasswordChanged) && (bool)workflowEnd.Outputs[ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordPasswordChanged])
			{
				this._applicationContext.DisUserLogged = true;
				this._applicationContext.DisUserWorkingOffline = false;
			}
			this._eventManager.Publish<DisOnlineEvent>(new DisOnlineEvent());
		}

		/// <summary>
		/// Attached only to the user-disconnect proxy. Does nothing unless Alberta DIS is
		/// activated. For a UserDisconnect workflow, a DisResponse with SystemOffline marks the
		/// user offline and logged out. Any other payload, including a null or non-DisResponse one,
		/// marks the user logged in and online. DisOnlineEvent is published only inside this
		/// branch.
		/// </summary>
		private void OnMasterWorkflowEvent(object sender, WorkflowEventArgs e)
		{
			if (!this._applicationContext.IsDisProvinceActivated(EnumCanadaProvince.Alberta))
			{
				return;
			}
			if (e.WorkflowDataContext.WorkflowType == WorkflowType.UserDisconnect)
			{
				DisResponse disResponse = e.WorkflowEvent.Data as DisResponse;
				if (disResponse != null && disResponse.Status == DisResponseStatus.SystemOffline)
				{
					this._applicationContext.DisUserWorkingOffline = true;
					this._applicationContext.DisUserLogged = false;
				}
				else
				{
					this._applicationContext.DisUserLogged = true;
					this._applicationContext.DisUserWorkingOffline = false;
				}
				this._eventManager.Publish<DisOnlineEvent>(new DisOnlineEvent());
			}
		}

		/// <summary>
		/// Handler for the DSQ channel. Events whose data is not a credential context are ignored.
		/// A credential is passed to the DIS data handler with its workflow, looked up by
		/// InstanceId. When no workflow with that id is found, the event is dropped.
		/// </summary>
		private void GetDisCertificateCredential(WorkflowEvent workflowEvent)
		{
			DisCredentialContextDataContract disCredentialContextDataContract = workflowEvent.Data as DisCredentialContextDataContract;
			if (disCredentialContextDataContract == null)
			{
				return;
			}
			IWorkflowDataContext workflowDataContext = this.FindWorkflow(workflowEvent.InstanceId);
			if (workflowDataContext != null)
			{
				this._disDataHandler.Value.EncryptionCertificateEvent(disCredentialContextDataContract, workflowDataContext);
			}
		}

		/// <summary>
		/// The channel is scoped to the current tenant and user. For example, tenant 42 and user
		/// uid abc give "/42/DSQ/abc". Subscribe and unsubscribe both build the name here so they
		/// match. Current must be non-null, because both of its properties are read.
		/// </summary>
		private string GetDsqChannel()
		{
			return string.Format("/{0}/DSQ/{1}", base.UserContextManager.Current.TenantId, base.UserContextManager.Current.UserUid);
		}

		/// <summary>
		/// The reminder channel is scoped by tenant only, for example "/42/Agenda/Reminder", and
		/// the caller's callback receives the messages directly.
		/// </summary>
		public void SubscribeAgendaAppointmentNotification(Action<AppointmentNotificationDataContract> callback)
		{
			base.WorkflowClientProxy.Subscribe<AppointmentNotificationDataContract>(string.Format("/{0}/Agenda/Reminder", base.UserContextManager.Current.TenantId), callback);
		}

		/// <summary>
		/// Subscribes to the DSQ channel only when British Columbia DIS is activated; in other
		/// provinces no credential events are received.
		/// </summary>
		public void SubscribeDsq()
		{
			if (this._applicationContext.IsDisProvinceActivated(EnumCanadaProvince.BritishColumbia))
			{
				base.WorkflowClientProxy.Subscribe<WorkflowEvent>(this.GetDsqChannel(), new Action<WorkflowEvent>(this.GetDisCertificateCredential));
			}
		}

		/// <summary>
		/// Not restricted by province. It is guarded on the current user context, because
		/// GetDsqChannel reads it and would fail without one.
		/// </summary>
		public void UnsubscribeDsq()
		{
			if (base.UserContextManager.Current != null)
			{
				base.WorkflowClientProxy.Unsubscribe(this.GetDsqChannel());
			}
		}

		/// <summary>
		/// The provider-status channel is global, not tenant-scoped, so every client receives the
		/// same refresh messages.
		/// </summary>
		public void SubscribeProviderStatusUpdates()
		{
			base.WorkflowClientProxy.Subscribe<RefreshProviderStatusData>("/ProviderStatus/RefreshClientProviderStatus", new Action<RefreshProviderStatusData>(this.RefreshProviderStatus));
		}

		/// <summary>
		/// A null message is ignored. The DisSystemOffline configuration cache is updated only when
		/// the DSQ status changed and British Columbia DIS is active; for example,
		/// DsqStatusHasChanged true with DsqIsDown true caches the system as offline.
		/// ProviderStatusRefreshEvent is published for every non-null message, whether or not the
		/// DSQ status changed.
		/// </summary>
		private void RefreshProviderStatus(RefreshProviderStatusData refreshProviderStatusData)
		{
			if (refreshProviderStatusData == null)
			{
				return;
			}
			if (refreshProviderStatusData.DsqStatusHasChanged && this._applicationContext.IsDisProvinceActivated(EnumCanadaProvince.BritishColumbia))
			{
				this._applicationContext.UpdateConfigurationCache<bool>(ConfigurationProperty.DisSystemOffline, refreshProviderStatusData.DsqIsDown);
			}
			this._eventManager.Publish<ProviderStatusRefreshEvent>(new ProviderStatusRefreshEvent
			{
				ProviderStatusData = refreshProviderStatusData.ProviderStatusData
			});
		}

		/// <summary>
		/// The channel name does not depend on the user, but the call is skipped when there is no
		/// current user context.
		/// </summary>
		public void UnSubscribeProviderStatusUpdates()
		{
			if (base.UserContextManager.Current != null)
			{
				base.WorkflowClientProxy.Unsubscribe("/ProviderStatus/RefreshClientProviderStatus");
			}
		}

		/// <summary>
		/// Messages on this fixed channel are routed to OnWorkflowServerStarted.
		/// </summary>
		public void SubscribeWorkflowServerStarted()
		{
			base.WorkflowClientProxy.Subscribe<WorkflowStartedDataContract>("/WorkflowServerStarted", new Action<WorkflowStartedDataContract>(this.OnWorkflowServerStarted));
		}

		/// <summary>
		/// Like the other unsubscribe methods, this does nothing when there is no current user
		/// context.
		/// </summary>
		public void UnSubscribeWorkflowServerStarted()
		{
			if (base.UserContextManager.Current != null)
			{
				base.WorkflowClientProxy.Unsubscribe("/WorkflowServerStarted");
			}
		}

		/// <summary>
		/// Lock object kept separate from the other locks so prefetching does not contend with
		/// workflow or event locking.
		/// </summary>
		private readonly object _prefetchRxSummaryLock = new object();

		private readonly object _eventLock = new object();

		/// <summary>
		/// These four update queues share the same constructor settings and differ only by name.
		/// The names identify them as separate queues.
		/// </summary>
		private readonly QueueableController _workflowUpdateQueue = new QueueableController("WorkflowClientController.WorkflowUpdateQueue", false, 0);

		private readonly QueueableController _milestoneUpdateQueue = new QueueableController("WorkflowClientController.MilestoneUpdateQueue", false, 0);

		private readonly QueueableController _workflowItemCollectionUpdateQueue = new QueueableController("WorkflowClientController.WorkflowItemCollectionUpdateQueue", false, 0);

		private readonly QueueableController _workflowUpdateQueuable = new QueueableController("WorkflowClientController.WorkflowUpdateQueuable", false, 0);

		/// <summary>
		/// Starts unsignaled. Each Set releases at most one waiting thread, and the handle then
		/// resets itself.
		/// </summary>
		private readonly AutoResetEvent _masterWorkflowProcess = new AutoResetEvent(false);

		/// <summary>
		/// Thread-safe FIFO queue, so requests to set the current master workflow are taken out in
		/// the order they were added, even when several threads add them.
		/// </summary>
		protected readonly ConcurrentQueue<WorkflowClientController.CurrentMasterWorkflow> WorkflowSetCurrentMasterQueue = new ConcurrentQueue<WorkflowClientController.CurrentMasterWorkflow>();

		/// <summary>
		/// Unlike the other queues, this one waits for completion and launches asynchronously.
		/// </summary>
		protected readonly QueueableController NotificationUpdateQueuable = new QueueableController("WorkflowClientController.NotificationUpdateQueuable", false, 0)
		{
			WaitForCompletion = true,
			LaunchAsync = true
		};

		/// <summary>
		/// Starts true, so waiting for the user-disconnect workflow to finish is the default
		/// behaviour.
		/// </summary>
		private bool _waitForUserDisconnectWorkflowToComplete = true;

		private readonly object _selectedWorkflowLock = new object();

		/// <summary>
		/// Workflow types treated as printing: Printing and PrintSheet.
		/// </summary>
		private WorkflowType[] _printWorkflowTypeSupported = new WorkflowType[]
		{
			WorkflowType.Printing,
			WorkflowType.PrintSheet
		};

		/// <summary>
		/// Starts unsignaled. Once Set, it stays signaled and releases every waiter until it is
		/// explicitly Reset.
		/// </summary>
		private readonly ManualResetEvent _refreshActiveWorkflowState = new ManualResetEvent(false);
	}
}

/*
 * Wraps a System.Activities WorkflowApplication and gives it a versioned data stash, milestone
 * tracking, progress records and a lifecycle that the scheduler and clients can drive.
 * ProcessParameters validates the incoming arguments and fills key and tags. Create builds the
 * application with its extensions, and Run starts it on a responsive or a batch synchronization
 * context chosen by priority. Every stash write goes through one lock and stamps entries with a
 * shared, increasing StashVersion, so clients can fetch only what is newer than the version they
 * hold. Events from the event manager extension are relayed as this object's public events, and
 * submitted data resumes bookmarks through that manager. Normal completion, cancel and kill all
 * end in Complete, which unsubscribes handlers, notifies the scheduler and closes progress; aborts
 * and unhandled exceptions mark the workflow Failed instead.
 */
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Activities.Statements;
using System.Activities.Tracking;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Log;
using Infrastructure.Common.Node;
using Infrastructure.Common.Properties;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Interface;
using Infrastructure.Server.Helper.AnalyticData;
using Infrastructure.Workflow.EventArguments;
using Infrastructure.Workflow.Exceptions;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Interfaces.Workflow;
using Infrastructure.Workflow.SynchronizationContexts;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Microsoft.Practices.Unity.Utility;
using WorkflowProgressDataContract = Pharmacy.DataContract.Workflow.WorkflowProgressDataContract;
using WorkflowDataDataContract = Pharmacy.DataContract.Workflow.WorkflowDataDataContract;
using PatientDataContract = Pharmacy.DataContract.Patient.PatientDataContract;

namespace Infrastructure.Workflow
{
    /// <summary>
    /// Base class for all workflows
    ///             All workflows must have a workflow extensions that implements the IWorkflowExtension interface
    ///             The workflows are run via WorkflowApplication
    ///             Users might access open and edit the workflows
    ///             Workflow might be aborted
    ///             Forcing to override of all critical functions to explicitly make sure each functionality is reviewed
    /// </summary>
    /// <remarks>
    /// Default CheckAccess implement a workfow raise according to soft user owner
    /// </remarks>
    public abstract class WorkflowBase : IWorkflow
    {
        /// <summary>
        /// Resolved once per process from the global Unity container when the type is first used.
        /// The "as" cast yields null if the registered implementation is not this concrete class.
        /// Run and SetSynchronizationContext use it for priorities below 10.
        /// </summary>
        public static readonly ResponsiveSynchronizationContext ResponsiveSynchronizationContext = GlobalContainer.Unity.Resolve<IResponsiveSynchronizationContext>() as ResponsiveSynchronizationContext;

        /// <summary>
        /// Shared batch context, used for priorities of 10 and above and as the initial context
        /// that Create assigns before Run picks the final one.
        /// </summary>
        public static readonly BatchSynchronizationContext BatchSynchronizationContext = GlobalContainer.Unity.Resolve<IBatchSynchronizationContext>() as BatchSynchronizationContext;

        /// <summary>
        /// One writer shared by every instance; LogWorkflowRequest tags each line with the calling
        /// instance's InstanceId.
        /// </summary>
        private static readonly WorkflowRequestLogWritter WorkflowequestLog = new WorkflowRequestLogWritter();

        /// <summary>
        /// Static cache of the container lookup shared by all instances: null means not checked
        /// yet, and after the first read the stored answer is reused without asking the container
        /// again.
        /// </summary>
        private static bool? _isTrackingParticipantRegistered;

        /// <summary>
        /// The null-coalescing assignment runs IsRegistered only while the cache is null, so
        /// registering TrackingParticipant after the first workflow was created has no effect on
        /// later ones.
        /// </summary>
        private bool IsTrackingParticipantRegistered =>
            _isTrackingParticipantRegistered ??
            (_isTrackingParticipantRegistered = GlobalContainer.Unity.IsRegistered<TrackingParticipant>()).Value;

        /// <summary>
        /// OnComplete waits on this with one-second timeouts as its polling delay while
        /// notifications are still pending, and disposes it when that wait is over.
        /// </summary>
        private readonly AutoResetEvent _manageNotificationEvent = new AutoResetEvent(false);
        /// <summary>
        /// Guards the IsSubmitted carry-over and the dictionary update in AddOrUpdateItem as one
        /// step; when reached from AddOrUpdate it is taken while _lockObjectStash is already held.
        /// </summary>
        private readonly object _lockAddOrUpdate = new object();

        public IWorkflowEventManager WorkflowEventManager { get; private set; }

        /// <summary>
        /// Tracking extension whose profile is built from the definition's milestones; its
        /// state-change event drives OnActivityStateChanged until Complete unsubscribes it.
        /// </summary>
        private WorkflowTracker _milestoneTracker;

        /// <summary>
        /// Second tracking extension, set up from the definition's latency checkpoints; its
        /// Checkpoints list is what GetLatencyCheckpoint returns.
        /// </summary>
        private WorkflowCheckpointTracker _latencyCheckpointTracker;

        protected WorkflowInfo WorkflowInfo;

        protected UserContextContainer UserContextContainer;

        internal ExceptionInfoTracker ExceptionTracker;

        protected IWorkflowContextParameter ContextParameter;

        public DateTime CreationDate { get; private set; }

        private ReadOnlyCollection<WorkflowDataRequest> _dataRequests;
        private ReadOnlyCollection<ParameterDefinition> _parameterDefinitions;
        private ReadOnlyCollection<ParameterDefinition> _serverParameterDefinitions;
        private ReadOnlyCollection<ParameterDefinition> _results;
        private ReadOnlyCollection<TagDefinition> _tagDefinitions;
        /// <summary>
        /// Both factories are wrapped in Lazy, so the logger and progress service are built on
        /// first use rather than in the constructor.
        /// </summary>
        private Lazy<IApplicationLogger> _applicationLogger;
        private Lazy<IWorkflowProgressService> _workflowProgressService;

        private ReadOnlyDictionary<NotificationIdentifier, NotificationStep> _notificationSteps;

        /// <summary>
        /// Added to the application as an extension; Cancel sets it so activities idling on it can
        /// withdraw their bookmarks and return.
        /// </summary>
        private ManualResetEvent _cancelEvent;

        /// <summary>
        /// Set by ManageException; because that handler returns Abort, the Aborted event follows,
        /// and this flag stops OnAborted from logging and failing the workflow a second time.
        /// </summary>
        private bool _unhandledExceptionAlreadyHandled;

        protected WorkflowApplication WfApplication { get; set; }

        public Activity MainActivity { get; private set; }

        internal IApplicationLogger ApplicationLogger => _applicationLogger.Value;

        protected IWorkflowProgressService WorkflowProgressService
        {
            // On first access the service is created and its tenant overridden from the current
            // ActiveUserContext; later accesses return the same instance without overriding again,
            // so the tenant is fixed by whoever is the active user at that first call.
            get
            {
                if (_workflowProgressService.IsValueCreated == false)
                {
                    var workflowProgressService = _workflowProgressService.Value;
                    workflowProgressService.OverrideTenant(new Tenant(ActiveUserContext));
                    return workflowProgressService;
                }

                return _workflowProgressService.Value;
            }
        }
        protected WorkflowProgressDataContract WorkflowProgress { get; private set; }
        public WorkflowOwner Owner { get; private set; }
        public WorkflowOwner LastOwner { get; private set; }

        #region Workflow Events

        /// <summary>
        /// This event is raised when a request data is received
        /// </summary>
        public WorkflowEventHandler<WorkflowRequestDataArgs> WorkflowRequestDataEvent { get; private set; }
        /// <summary>
        /// This event is raised when the workflow is failed
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowFailureEvent { get; private set; }
        /// <summary>
        /// This event is raised when data is put into the workflow internal stash.
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowStashEvent { get; private set; }
        /// <summary>
        /// Triggered when a milestone state is updated.
        /// </summary>
        public WorkflowEventHandler<WorkflowMilestoneUpdateEventArgs> WorkflowMilestoneUpdateEvent { get; private set; }
        /// <summary>
        /// This event is raised when the workflow is completed
        /// </summary>
        public WorkflowEventHandler<WorkflowCompleteEventArgs> WorkflowCompletedEvent { get; private set; }
        /// <summary>
        /// This event allows to communicate with external listeners.
        /// </summary>
        public WorkflowEventHandler<WorkflowBaseEventArgs> WorkflowEvent { get; private set; }
        /// <summary>
        /// This event is raised when the tag is changed
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowTagEvent { get; private set; }
        /// <summary>
        /// This event is raised when the business key is changed
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowKeyEvent { get; private set; }
        /// <summary>
        /// This event is raised when the workflow is modified
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowFlagEvent { get; private set; }
        /// <summary>
        /// This event is raised when a workflow dsq message is sent
        /// </summary>
        public WorkflowEventHandler<WorkflowBaseEventArgs> WorkflowDsqEvent { get; private set; }
        /// <summary>
        /// This event is raised when the state of workflow change
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowStateEvent { get; private set; }
        /// <summary>
        /// This event is raised when the master workflow data contract has changed
        /// </summary>
        public WorkflowEventHandler<MasterWorkflowDataContractChangedEventArgs> MasterWorkflowDataContractChangedEvent { get; private set; }
        /// <summary>
        /// This event is raised when a master workflow custom action must be handled
        /// </summary>
        public WorkflowEventHandler<MasterWorkflowHandleCustomActionEventArgs> MasterWorkflowHandleCustomActionEvent { get; private set; }
        /// <summary>
        /// This event is raised when the master workflow data contract has changed
        /// </summary>
        public WorkflowEventHandler<AllMasterWorkflowDataContractChangedEventArgs> AllMasterWorkflowDataContractChangedEvent { get; private set; }

        #endregion

        #region Properties from IWorkflow

        /// <summary>
        /// Gets the type of this <see cref="IWorkflow"/>
        /// </summary>
        public WorkflowType WorkflowType => _type;

        /// <summary>
        /// Name of the parameter that SetKey reads the business key from; a null name leaves Key as
        /// it is.
        /// </summary>
        private string _keyName;
        private WorkflowType _type;

        /// <summary>
        /// Gets the observers of this<see cref="IWorkflow"/> 
        /// </summary>
        public List<WorkflowOwner> Observers { get { return (this as IObservableWorkflow)?.GetObservers(); } }

        /// <summary>
        /// Determines if a workflow is run automatically, without user intervention
        /// Ex: The view might use this property to know if some components must be shown
        /// </summary>
        public virtual bool IsAutomatic => false;

        /// <summary>
        /// Flag WorkflowDataContract.
        /// </summary>
        private WorkflowFlag _flag = WorkflowFlag.IsClosable | WorkflowFlag.CanCancelWorkflow;

        /// <summary>
        /// Flag closable.
        /// </summary>
        private bool _isWorkflowClosable = true;

        #endregion

        /// <summary>
        /// Workflow constructor.
        /// Instantiates the workflow model object
        /// Instantiates the respective workflow xaml activity
        /// </summary>
        protected WorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, Activity activity, string keyName)
        {
            // The stash lock is readonly, so each constructor assigns it before delegating the
            // rest of the setup to InitializeWorkflow.
            _lockObjectStash = new object();
            InitializeWorkflow(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activity, keyName);
        }

        protected WorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, string activityResource, string keyName)
        {
            _lockObjectStash = new object();
            // The activity is loaded by WorkflowEngine.GetActivity from the concrete workflow type
            // and the given resource name instead of being passed in.
            InitializeWorkflow(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, WorkflowEngine.GetActivity(GetType(), activityResource), keyName);
        }

        /// <summary>
        /// Writes one line per stash access when EnableWorkflowRequestLog is on and does nothing
        /// otherwise. The method name is left-aligned in 18 characters, then the request name, then
        /// the first version or "--" when it is null, and " New version x" is appended only when a
        /// second version is given, as when an existing entry is refreshed.
        /// </summary>
        protected void LogWorkflowRequest(string method, string requestName, Pair<StashVersion, StashVersion> versionPair)
        {
            if (!Settings.Default.EnableWorkflowRequestLog)
            {
                return;
            }

            var stringBuilder = new StringBuilder(string.Format("\tServer {0, -18}\t\t{1}\t\tVersion {2}", method, requestName, versionPair.First != null ? (string)versionPair.First : "--"));
            if (versionPair.Second != null)
            {
                stringBuilder.AppendFormat("\tNew version {0}", versionPair.Second);
            }

            WorkflowequestLog.Write(this.InstanceId, stringBuilder.ToString());
        }

        /// <summary>
        /// Shared body of both constructors. It stamps the creation time, draws a node instance id,
        /// creates every relayed event handler, turns the definition's milestones into a tracking
        /// profile, wires the trackers and the event manager, and keeps the definition's request,
        /// parameter, result, tag and notification collections for later validation and lookup.
        /// </summary>
        private void InitializeWorkflow(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, Activity activity, string keyName)
        {
            CreationDate = DateTime.UtcNow;

            NodeParameters = nodeParameters;
            long nodeInstanceId;
            // The node's identity generator returns the id through an out parameter; it is
            // unrelated to InstanceId, which stays Guid.Empty until Create.
            NodeParameters.IdentityGenerator.GenerateId(out nodeInstanceId);
            NodeInstanceId = nodeInstanceId;

            // The public handlers are created before any subscription to the event manager, so a
            // relayed event never finds a null handler.
            WorkflowRequestDataEvent = new WorkflowEventHandler<WorkflowRequestDataArgs>();
            WorkflowFailureEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowStashEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowMilestoneUpdateEvent = new WorkflowEventHandler<WorkflowMilestoneUpdateEventArgs>();
            WorkflowCompletedEvent = new WorkflowEventHandler<WorkflowCompleteEventArgs>();
            WorkflowEvent = new WorkflowEventHandler<WorkflowBaseEventArgs>();
            WorkflowTagEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowKeyEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowFlagEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowDsqEvent = new WorkflowEventHandler<WorkflowBaseEventArgs>();
            WorkflowStateEvent = new WorkflowEventHandler<WorkflowArgs>();
            MasterWorkflowDataContractChangedEvent = new WorkflowEventHandler<MasterWorkflowDataContractChangedEventArgs>();
            MasterWorkflowHandleCustomActionEvent = new WorkflowEventHandler<MasterWorkflowHandleCustomActionEventArgs>();
            AllMasterWorkflowDataContractChangedEvent = new WorkflowEventHandler<AllMasterWorkflowDataContractChangedEventArgs>();

            // The key starts empty; Create later falls back to the instance id if no business key
            // was found in the parameters.
            Key = Guid.Empty;
            IsVisible = true;
            IsSpyingMode = false;
            _keyName = keyName;
            _type = workflowDefinition.Type;
            _priority = workflowDefinition.WorkflowPriority;

            // One slot per tag definition, addressed by TagDefinition.Index; a slot stays null
            // until ProcessParameters or a tag update event fills it.
            Tags = new string[workflowDefinition.Tags.Count];

            _milestoneTracker = new WorkflowTracker();

            _milestones = new List<Milestone>();
            // The tracker may already come with a profile; a new one is created only when it has
            // none, so existing queries are kept and the milestone queries are appended.
            if (_milestoneTracker.TrackingProfile == null)
            {
                _milestoneTracker.TrackingProfile = new TrackingProfile();
            }
            foreach (var milestone in workflowDefinition.Milestones)
            {
                // Milestones marked as managed manually get no tracking query; their state changes
                // only through OnNotificationStateChanged with a manual milestone name. Every
                // milestone, manual or not, is listed with state Unknown.
                if (!milestone.ManageMileStoneStateManually)
                {
                    var stateQuery = new ActivityStateQuery { ActivityName = milestone.Name };
                    // SupportedMilestone is a flag set: a milestone that supports both Executing
                    // and Closed gets one query listing both states, and one that supports neither
                    // gets a query with no states.
                    if ((milestone.SupportedMilestone & MilestoneState.Executing) == MilestoneState.Executing)
                    {
                        stateQuery.States.Add("Executing");
                    }
                    if ((milestone.SupportedMilestone & MilestoneState.Closed) == MilestoneState.Closed)
                    {
                        stateQuery.States.Add("Closed");
                    }
                    _milestoneTracker.TrackingProfile.Queries.Add(stateQuery);
                }
                _milestones.Add(new Milestone
                {
                    Name = milestone.Name,
                    State = MilestoneState.Unknown
                });

            }

            // Subscribing under a lock on the tracker itself keeps this from interleaving with
            // other code that locks the tracker object.
            lock (_milestoneTracker)
            {
                _milestoneTracker.ActivityStateChangedEvent.Event += OnActivityStateChanged;
            }

            _latencyCheckpointTracker = new WorkflowCheckpointTracker();
            // WfApplication does not exist yet, so InstanceId evaluates to Guid.Empty here; the
            // checkpoint tracker is initialized with that value.
            _latencyCheckpointTracker.Initialize(InstanceId, workflowDefinition.LatencyCheckpoints);
            _latencyCheckpointTracker.ActivityStateChangedEvent.Event += OnLatencyCheckpointActivityStateChanged;
            // Keeps a reference to the tracker's checkpoint list, so GetLatencyCheckpoint returns
            // the live list the tracker updates.
            _latencyCheckpoints = _latencyCheckpointTracker.Checkpoints;

            ExceptionTracker = new ExceptionInfoTracker();

            // The event manager receives delegates instead of values, so it reads InstanceId,
            // Tags, the master id and the notification steps when it needs them. This matters
            // because InstanceId only becomes real after Create. ResumeBookmarkCallback is how the
            // manager resumes bookmarks on the application.
            WorkflowEventManager = new WorkflowEventManager(ResumeBookmarkCallback, () => InstanceId, () => Tags, GetMasterWorkflowInstanceId, ScheduleManageNotification, () => _notificationSteps, _type);

            // Each of these subscriptions is removed again in Complete; a handler added here
            // without a matching removal there would keep firing after the workflow has finished.
            WorkflowEventManager.RequestDataEvent.Event += OnReceiveRequestData;
            WorkflowEventManager.ClosableChangedEvent.Event += OnIsClosableChangedRaised;
            WorkflowEventManager.WorkflowEvent.Event += OnWorkflowEventRaised;
            WorkflowEventManager.WorkflowAssociatedInfoEvent.Event += OnWorkflowUpdateAssociatedInfoRaised;
            WorkflowEventManager.WorkflowUpdateTagsEvent.Event += OnWorkflowUpdateTagsRaised;
            WorkflowEventManager.AddStashDataEvent.Event += OnAddStashDataRaised;
            WorkflowEventManager.RemoveStashDataEvent.Event += OnRemoveStashDataRaised;
            WorkflowEventManager.GetStashDataEvent.Event += OnGetStashDataRaised;
            WorkflowEventManager.CanCancelWorkflowChangedEvent.Event += OnCanCancelWorkflowChangedRaised;
            WorkflowEventManager.WorkflowDsqEvent.Event += OnWorkflowDsqEventRaised;
            WorkflowEventManager.MasterWorkflowDataContractChangedEvent.Event += OnMasterWorkflowDataContractChangedEventRaised;
            WorkflowEventManager.CompleteWorkflowSchedulerEvent.Event += OnCompleteWorkflowSchedulerEventRaised;
            WorkflowEventManager.ActivityStateChangedEvent.Event += OnNotificationStateChanged;
            WorkflowEventManager.MasterWorkflowHandleCustomActionEvent.Event += OnMasterWorkflowHandleCustomActionEventRaised;
            WorkflowEventManager.AllMasterWorkflowDataContractChangedEvent.Event += OnAllMasterWorkflowDataContractChangedEventRaised;

            // The same container object is later added to the application's extensions, so setting
            // ActiveUserContext is seen by activities without re-registering anything.
            UserContextContainer = new UserContextContainer();

            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
            _workflowProgressService = new Lazy<IWorkflowProgressService>(workflowProgressServiceFactory);

            // The definition's collections are held as given and drive parameter validation in
            // Create and ValidateParameters, request lookup in SetData and the Get... accessors.
            _dataRequests = workflowDefinition.Requests;
            _parameterDefinitions = workflowDefinition.Parameters;
            _serverParameterDefinitions = workflowDefinition.ServerParameters;
            _results = workflowDefinition.Results;
            _tagDefinitions = workflowDefinition.Tags;

            _notificationSteps = workflowDefinition.NotificationSteps;

            MainActivity = activity;
            // Stash entries keyed by request name; readers and writers in this class still take
            // _lockObjectStash so that multi-step operations and version stamping stay consistent.
            _workflowStash = new ConcurrentDictionary<string, WorkflowStash>();
            _cancelEvent = new ManualResetEvent(false);
        }

        protected ApplicationNodeParameters NodeParameters { get; private set; }

        /// <summary>
        /// Completes whatever scheduler entry the event names through this workflow's scheduler;
        /// the id comes from the event and need not be this instance's.
        /// </summary>
        private void OnCompleteWorkflowSchedulerEventRaised(object sender, CompleteWorkflowSchedulerEventArgs e)
        {
            WorkflowScheduler.Complete(e.InstanceUniqueId);
        }

        /// <summary>
        /// Gets the stash value for the request. Returns null if request not found in stash.
        /// </summary>
        /// <param name="requestName">The stash request name</param>
        /// <returns>The stash value.</returns>
        /// <remarks>
        /// In the stash, the value for a request can be null.
        /// However, in that case, the value will still be returned and will not be a problem.
        /// </remarks>
        public object TryGetStash(string requestName)
        {
            // Holding the stash lock means a concurrent AddOrUpdate cannot be halfway through a
            // batch while the value is read. A missing key and a key holding a null entry both
            // return null; only the log lines tell them apart ("n/f" versus "sta/n").
            lock (_lockObjectStash)
            {
                if (_workflowStash.TryGetValue(requestName, out var workflowStash))
                {
                    if (workflowStash != null)
                    {
                        if (Settings.Default.EnableWorkflowRequestLog)
                        {
                            LogWorkflowRequest("TryGetStash", requestName, new Pair<StashVersion, StashVersion>(workflowStash.Version, null));
                        }
                        return workflowStash.Data;
                    }

                    if (Settings.Default.EnableWorkflowRequestLog)
                    {
                        LogWorkflowRequest("TryGetStash sta/n", requestName, new Pair<StashVersion, StashVersion>(null, null));
                    }
                }
                else
                {
                    if (Settings.Default.EnableWorkflowRequestLog)
                    {
                        LogWorkflowRequest("TryGetStash n/f", requestName, new Pair<StashVersion, StashVersion>(null, null));
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns one WorkflowDataDataContract per context parameter whose value's type carries
        /// DataContractAttribute, inherited attributes included; other parameter values are left
        /// out.
        /// </summary>
        public List<WorkflowInstanceDataContract> TryGetAllContext()
        {
            return ContextParameter.Where(parameter => parameter.Value.GetType().GetCustomAttributes(typeof(DataContractAttribute), true).Any())
               .Select(parameter => new WorkflowDataDataContract
               {
                   RequestName = parameter.Key,
                   Data = parameter.Value
               })
               .Cast<WorkflowInstanceDataContract>()
               .ToList();
        }

        /// <summary>
        /// Gives a client the whole stash, sending only what changed since the version it holds.
        /// The stash is copied under the lock and the result is built from that copy. Entries at or
        /// below the caller's version come back with VersionDataSkipped set and no data, and on
        /// return the caller's version is replaced by LastStashVersion. Example: the caller holds
        /// 5, entry A is at 5 and entry B at 7: A is skipped, B is sent, and version becomes 7. An
        /// empty stash returns null and leaves version unchanged.
        /// </summary>
        public List<WorkflowInstanceDataContract> TryGetAllStash(ref StashVersion version)
        {
            Dictionary<string, WorkflowStash> stashes;
            // Captured before the ref parameter is overwritten, so the skip test compares entries
            // with the version the caller sent and not with the latest one.
            var latestVersion = version;

            lock (_lockObjectStash)
            {
                // A dictionary copy, so the LINQ query below runs without holding the lock and
                // cannot see entries added meanwhile.
                stashes = _workflowStash.Count > 0
                    ? _workflowStash.ToDictionary(k => k.Key, v => v.Value)
                    : null;
            }

            if (stashes == null)
            {
                return null;
            }

            var lastStashVersion = LastStashVersion;
            if (lastStashVersion != null)
            {
                // A copy is handed back, so the caller does not share the instance held as the
                // last version.
                version = new StashVersion(lastStashVersion);
            }

            // The two events history entries are never sent to clients; OnWorkflowCompleted reads
            // and removes them on the server side.
            var result = stashes
                .Where(stash => stash.Key != "EventsHistory.EventsHistoryDataRetrieveStash" && stash.Key != "EventsHistory.EventsHistoryAdditionalDataRetrieveStash")
                .Select(stash => new { stash, workflowStash = stash.Value })
                .Select(entry => new { entry, skipData = latestVersion != null && entry.workflowStash != null && entry.workflowStash.Version != null && entry.workflowStash.Version <= latestVersion })
                .Select(c => new WorkflowDataDataContract
                {
                    RequestName = c.entry.stash.Key,
                    VersionDataSkipped = c.skipData,
                    Data = (c.skipData ? null : c.entry.workflowStash != null ? c.entry.workflowStash.Data : null),
                    InstanceId = InstanceId
                })
                .Cast<WorkflowInstanceDataContract>()
                .ToList();

            if (Settings.Default.EnableWorkflowRequestLog)
            {
                result.ForEach(item =>
                {
                    var data = item as WorkflowDataDataContract;
                    if (data != null && !data.VersionDataSkipped)
                    {
                        // Versions for the log come from the snapshot, which holds exactly the
                        // entries the result was built from.
                        LogWorkflowRequest("TryGetAllStash", data.RequestName, new Pair<StashVersion, StashVersion>(stashes[data.RequestName].Version, null));
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// Latest version stamped on any stash write. It is read and written through
        /// Interlocked.Exchange and otherwise changed only while _lockObjectStash is held in
        /// AddOrUpdate.
        /// </summary>
        public StashVersion LastStashVersion
        {
            get
            {
                StashVersion sv = null;
                Interlocked.Exchange(ref sv, _lastStashVersion);
                return sv;
            }
            private set
            {
                Interlocked.Exchange(ref _lastStashVersion, value);
            }
        }

        /// <summary>
        /// Stamps a whole batch with a single new version: the last version, or a fresh
        /// StashVersion when there is none yet, is copied and incremented once, and every item in
        /// the call gets its own copy of that value. Example: last version 4 and three items gives
        /// all three entries version 5, and LastStashVersion becomes 5.
        /// </summary>
        private List<WorkflowStash> AddOrUpdate(IEnumerable<KeyValuePair<string, object>> collection, bool changeIsSubmit = false)
        {
            var returnStashes = new List<WorkflowStash>();

            lock (_lockObjectStash)
            {
                var lastStashVersion = LastStashVersion;
                // Works on a copy, so incrementing does not touch the instance currently published
                // as the last version.
                var stashVersion = lastStashVersion != null ? new StashVersion(lastStashVersion) : new StashVersion();
                stashVersion++;

                // AddRange enumerates the lazy Select here, inside the lock, so every item is
                // written before the new version is published below.
                returnStashes.AddRange(collection
                    .Select(item => new { item, workflowStash = new WorkflowStash(item.Value, new StashVersion(stashVersion)) })
                    .Select(c => AddOrUpdateItem(c.item.Key, c.workflowStash, changeIsSubmit)));

                // Published only after all items are stored, so a reader who sees the new version
                // also sees every entry stamped with it.
                LastStashVersion = stashVersion;
            }

            return returnStashes;
        }

        /// <summary>
        /// Stores one stamped entry. It logs the write, measures its serialized size, carries the
        /// earlier IsSubmitted value over unless told not to, and then inserts it or merges it into
        /// the existing entry.
        /// </summary>
        private WorkflowStash AddOrUpdateItem(string key, WorkflowStash workflowStash, bool changeIsSubmit = false)
        {
            if (Settings.Default.EnableWorkflowRequestLog)
            {
                LogWorkflowRequest("AddOrUpdate", key, new Pair<StashVersion, StashVersion>(workflowStash.Version, null));
            }

            // Size is the byte count of the JSON form in the platform default encoding. Going over
            // the limit is only logged; the entry is still stored.
            var serializedWorkflowStash = DataContractJsonSerializerHelper.Serialize(workflowStash);
            var stashSize = Encoding.Default.GetBytes(serializedWorkflowStash).Length;

            // Threshold in bytes for the WorkflowStashTooBig diagnostic, not a cap on what is
            // stored.
            const int maxStashSize = 1000000;
            if (stashSize > maxStashSize)
            {
                var errorMessage = $"{WorkflowType} Workflow stash size is too high ({stashSize}).";
                try
                {
                    // Per-property sizes are added only for a patient working contract; if
                    // computing them throws, the error text is appended to the message instead of
                    // ending the write.
                    if (workflowStash.Data is WorkingWorkflowDataContract<PatientDataContract> workingWorkflowDataContract)
                    {
                        errorMessage += Environment.NewLine + DataContractJsonSerializerHelper.GetPropertySizes(workingWorkflowDataContract.DataContract);
                    }
                }
                catch (Exception ex)
                {
                    errorMessage += Environment.NewLine + "Error getting object property sizes:" + ex.Message;
                }
                LogToDiagnostic(new Exception(errorMessage), ErrorCode.WorkflowStashTooBig);
            }

            lock (_lockAddOrUpdate)
            {
                //For the submit event, we are not able to see if the IsSubmitted is set to True.
                if (changeIsSubmit == false)
                {
                    _workflowStash.TryGetValue(key, out var oldWorkflowStash);

                    if (oldWorkflowStash != null && oldWorkflowStash.Data is WorkingWorkflowDataContract &&
                        workflowStash != null && workflowStash.Data is WorkingWorkflowDataContract)
                    {
                        ((WorkingWorkflowDataContract)workflowStash.Data).IsSubmitted =
                            ((WorkingWorkflowDataContract) oldWorkflowStash.Data).IsSubmitted;
                    }
                }

                // Returns what ends up stored: the new entry for a new key or a null old entry,
                // otherwise the result of Refresh on the old entry, which also logs the old and
                // new versions.
                return
                    _workflowStash.AddOrUpdate(key,
                        workflowStash,
                        (existKey, oldValue) =>
                        {
                            if (oldValue != null)
                            {
                                if (Settings.Default.EnableWorkflowRequestLog)
                                {
                                    LogWorkflowRequest("AddOrUpdate", key, new Pair<StashVersion, StashVersion>(oldValue.Version, workflowStash.Version));
                                }
                                return oldValue.Refresh(workflowStash);
                            }
                            return workflowStash;
                        });
            }
        }

        /// <summary>
        /// Stashes several requests in one batch under one version and raises no stash event,
        /// unlike the public TryAddStash; the returned version is the last one at return time.
        /// </summary>
        public virtual StashVersion TryStashAll(Dictionary<string, object> requests)
        {
            AddOrUpdate(requests, false);
            return LastStashVersion;
        }

        /// <summary>
        /// Public single-entry write; it always raises WorkflowStashEvent and keeps the stored
        /// IsSubmitted.
        /// </summary>
        public virtual WorkflowStash TryAddStash(string requestName, object data)
        {
            return TryAddStash(requestName, data, true);
        }

        protected virtual WorkflowStash TryAddStash(string requestName, object data, bool publishEvent, bool changeIsSubmit = false)
        {
            var returnWorkflowStash =
                AddOrUpdate(new Dictionary<string, object> { { requestName, data } }, changeIsSubmit);

            if (publishEvent)
            {
                WorkflowStashEvent.Raise(this, new WorkflowArgs(this));
            }

            // The batch holds a single item, so its first element is the stored entry for
            // requestName.
            return returnWorkflowStash.FirstOrDefault();
        }

        /// <summary>
        /// The existence check and the removal run under the same lock that AddOrUpdate holds, so a
        /// removal cannot land in the middle of a batch write. Removing does not change
        /// LastStashVersion.
        /// </summary>
        public void TryRemoveStash(string requestName)
        {
            lock (_lockObjectStash)
            {
                if (_workflowStash.ContainsKey(requestName))
                {
                    _workflowStash.TryRemoveWithRetries(requestName);
                }
            }
        }

        #region Properties from IWorkflow

        /// <summary>
        /// Current state of workflow.
        /// </summary>
        private WorkflowState _state;

        /// <summary>
        /// Gets the current <see cref="WorkflowState">state of the workflow.</see>
        /// </summary>
        public WorkflowState State
        {
            get { return _state; }
            // Setting the same state again does nothing. A change raises WorkflowStateEvent before
            // the progress record is updated, and the update is persisted only once the progress
            // record has a database id.
            set
            {
                if (value == _state) { return; }
                _state = value;

                WorkflowStateEvent.Raise(this, new WorkflowArgs(this));

                UpdateWorkflowProgress(_state);
            }
        }

        /// <summary>
        /// This workflow in instance id
        /// </summary>
        public long NodeInstanceId { get; private set; }
        /// <summary>
        /// Id supplied to Create; when set it replaces the WorkflowApplication's own id in
        /// InstanceId.
        /// </summary>
        private Guid? _internalInstanceId;

        /// <summary>
        /// Gets the id of this <see cref="IWorkflow"/>
        /// </summary>
        public Guid InstanceId
        {
            // Guid.Empty until Create has built the application; after that, the id passed to
            // Create when there was one, otherwise the id the WorkflowApplication generated.
            get
            {
                if (WfApplication == null)
                {
                    return Guid.Empty;
                }

                if (_internalInstanceId != null)
                {
                    return _internalInstanceId.Value;
                }

                return WfApplication.Id;
            }
        }

        /// <summary>
        /// Reads the business key from the parameter named by keyName. The stored value is cast to
        /// Guid, so that parameter must hold a Guid, and an absent parameter resets Key to
        /// Guid.Empty.
        /// </summary>
        protected virtual void SetKey(string keyName)
        {
            if (keyName == null)
            {
                return;
            }

            object keyValue;

            if (Parameters.TryGetValue(keyName, out keyValue))
            {
                Key = (Guid)keyValue;
            }
            else
            {
                Key = Guid.Empty;
            }
        }

        /// <summary>
        /// Hook that subclasses can override; the base version only assigns through the property,
        /// which raises WorkflowKeyEvent when the list instance differs.
        /// </summary>
        protected virtual void SetAdditionnalKeys(List<AdditionnalKeyIdentifier> additionnalKeys)
        {
            AdditionnalKeys = additionnalKeys;
        }

        /// <summary>
        /// Gets the additionnal key identifier for this <see cref="IWorkflow"/>
        /// </summary>
        private List<AdditionnalKeyIdentifier> _additionnalKeys;
        public List<AdditionnalKeyIdentifier> AdditionnalKeys
        {
            get { return _additionnalKeys; }
            private set
            {
                // Compares references, so passing the same list after changing its contents raises
                // no key event.
                if (value == _additionnalKeys) { return; }

                _additionnalKeys = value;

                WorkflowKeyEvent.Raise(this, new WorkflowArgs(this));
            }
        }

        private KeyIdentifier _key;
        /// <summary>
        /// Gets the key identifier for this <see cref="IWorkflow"/>
        /// </summary>
        public KeyIdentifier Key
        {
            get
            {
                return _key;
            }
            set
            {
                // Assigning an equal key raises nothing; only a real change notifies listeners.
                if (value == _key) { return; }

                _key = value;

                WorkflowKeyEvent.Raise(this, new WorkflowArgs(this));
            }
        }

        /// <summary>
        /// Gets the tags for this <see cref="IWorkflow"/>
        /// </summary>
        public string[] Tags { get; private set; }

        /// <summary>
        /// Writes the slot in place without raising WorkflowTagEvent; callers raise it once after a
        /// batch of writes. The index must be below the number of tag definitions.
        /// </summary>
        protected void SetTagValue(int index, string value)
        {
            Tags[index] = value;
        }

        /// <summary>
        /// Scheduler responsible for the scheduling of this <see cref="IWorkflow"/>
        /// </summary>
        public IWorkflowScheduler WorkflowScheduler { get; set; }

        /// <summary>
        /// Flag visible.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Spying mode flag
        /// </summary>
        public bool IsSpyingMode { get; set; }

        /// <summary>
        /// The rule to determine the priority to execute this <see cref="IWorkflow"/>
        /// </summary>
        private short _priority;

        /// <summary>
        /// Gets the priority to execute this <see cref="IWorkflow"/>
        /// </summary>
        /// <remarks>
        /// The priority is set to neutral if the workflow is owned or observed by a active user
        /// </remarks>
        public short Priority
        {
            // A workflow nobody owns or observes keeps its configured priority. Once owned or
            // observed, priorities 10 and 0 are kept and any other value becomes 1. Example:
            // configured 5 with an owner gives 1, and Run picks the responsive context; configured
            // 10 with an owner stays 10 and gets the batch context.
            get
            {
                if (IsOwnedOrObserved == false)
                {
                    return _priority;
                }

                if (IsBatchPriority || IsDirectPriority)
                {
                    return _priority;
                }

                return 1;
            }
            set { _priority = value; }
        }

        public bool IsBatchPriority => _priority == 10;

        public bool IsDirectPriority => _priority == 0;

        /// <summary>
        /// Observers calls GetObservers on every read and is null when this workflow does not
        /// implement IObservableWorkflow, which counts as no observers.
        /// </summary>
        public bool IsOwnedOrObserved => Owner != null || (Observers != null && Observers.Any());

        #endregion

        /// <summary>
        /// Workflow parameters
        /// </summary>
        protected Dictionary<string, object> Parameters;

        /// <summary>
        /// Must run before Create, which throws while Parameters is null. The order matters:
        /// arguments are converted and validated first, then the master hook may add parameters,
        /// and only then are the key and tags read from the full set. Closable and can-cancel flags
        /// are set last, both true for non-automatic workflows and both cleared for automatic ones.
        /// </summary>
        public void ProcessParameters(IEnumerable<WorkflowParameter> parameters, IMasterWorkflow master)
        {
            Parameters = ConvertParameters(parameters);

            ProcessMasterParameters(master);

            //Retreive the business key
            SetKey(_keyName);

            // The tag event is raised once, after all tags, whenever the definition has tags, even
            // if none of them was found among the parameters.
            if (_tagDefinitions.Any())
            {
                foreach (var td in _tagDefinitions)
                {
                    object tagValue;
                    if (Parameters.TryGetValue(td.Name, out tagValue))
                    {
                        string tagValueStr;
                        // Guid tags are written in brace form, such as
                        // {00000000-0000-0000-0000-000000000000}; any other value is cast to
                        // string, which throws InvalidCastException for a value that is neither a
                        // Guid nor a string.
                        if (tagValue is Guid)
                        {
                            tagValueStr = ((Guid)tagValue).ToString("B");
                        }
                        else
                        {
                            tagValueStr = (string)tagValue;
                        }
                        SetTagValue(td.Index, tagValueStr);
                    }
                }

                WorkflowTagEvent.Raise(this, new WorkflowArgs(this));
            }

            //By default, set the closable flag to true if the workflow is not automatic
            SetIsClosableFlag(IsAutomatic == false);

            //By default, set the can cancel workflow flag to true if the workflow is not automatic
            SetCanCancelWorkflow(IsAutomatic == false);
        }

        /// <summary>
        /// Runs after the client parameters are in place and before the key is read, so an override
        /// can add master-derived or server parameters through SetParameter.
        /// </summary>
        protected virtual void ProcessMasterParameters(IMasterWorkflow master)
        { }

        public virtual void ProcessStash()
        { }

        /// <summary>
        /// Serializes milestone updates from both the tracker and the event manager, so each update
        /// and its event are issued as one unit.
        /// </summary>
        private readonly object _lockMilestone = new object();

        public delegate void ManageExceptionEvent(WorkflowApplicationUnhandledExceptionEventArgs arg);

        /// <summary>
        /// Called from ManageException after the workflow is already Failed and the scheduler
        /// notified.
        /// </summary>
        public ManageExceptionEvent ManageExceptionHandler { get; set; }

        /// <summary>
        /// Runs inside Create after the standard extensions are added and before the tracking
        /// participant and event wiring, so overrides can add their own extensions to
        /// WfApplication.
        /// </summary>
        protected virtual void InitializeExtension() { }

        #region WorkflowBase lifecycle

        /// <summary>
        /// Creates a new running instance of this <see cref="WorkflowBase"/>
        /// </summary>
        /// <remarks>Called once per workflow instance</remarks>
        public void Create(IUserContext userContext, Guid? instanceId)
        {
            // Stored before validation, so the override is in place even if one of the checks
            // below throws.
            _internalInstanceId = instanceId;

            if (Parameters == null)
            {
                throw new InvalidOperationException("Call ProcessParameters before Create.");
            }

            // ConvertParameters only accepts client-defined parameters, so the server parameters
            // must have been added through SetParameter before this point. Example: 3 client and 2
            // server definitions need exactly 5 entries.
            if (Parameters.Count != _parameterDefinitions.Count + _serverParameterDefinitions.Count)
            {
                throw new ArgumentException(string.Format("Invalid number of arguments sent to workflow {0}",
                    GetType()));
            }

            // The parameter dictionary becomes the activity's input arguments, so its keys must
            // match the activity's argument names.
            WfApplication = new WorkflowApplication(MainActivity, Parameters);
            // Batch context until Run chooses one from the priority.
            WfApplication.SynchronizationContext = BatchSynchronizationContext;
            // A context parameter set earlier, for example by a subclass, is reused instead of
            // replaced.
            ContextParameter = ContextParameter ?? new WorkflowContextParameter(_type);
            WfApplication.Extensions.Add(ContextParameter);
            WfApplication.Extensions.Add(_milestoneTracker);
            WfApplication.Extensions.Add(_latencyCheckpointTracker);
            WfApplication.Extensions.Add(WorkflowEventManager);
            WfApplication.Extensions.Add(ExceptionTracker);
            WfApplication.Extensions.Add(new Tenant(userContext));
            WfApplication.Extensions.Add(UserContextContainer);
            WfApplication.Extensions.Add(_cancelEvent);

            // The instance id is exposed to activities as an extension only when Create was given
            // one.
            if (instanceId != null)
            {
                WfApplication.Extensions.Add(new DataContractBase(instanceId.GetValueOrDefault()));
            }

            InitializeExtension();

            if (IsTrackingParticipantRegistered)
            {
                WfApplication.Extensions.Add(GlobalContainer.Unity.Resolve<TrackingParticipant>());
            }

            // These handlers are dropped by RemoveWorkflowEvents when the application unloads or
            // aborts, and Cancel replaces the Unloaded handler for its own wait.
            WfApplication.Completed += OnComplete;
            WfApplication.OnUnhandledException = ManageException;

            WfApplication.Unloaded += OnUnload;
            WfApplication.Aborted += OnAborted;

            // Raises WorkflowStateEvent; the progress update is skipped because the progress
            // record is created just below.
            State = WorkflowState.Created;
            // CreateWorkflowProgress reads the tenant from ActiveUserContext, so the user context
            // must be set before it runs.
            ActiveUserContext = userContext;

            CreateWorkflowProgress();

            OnWorkflowCreated();

            // Publishes the progress contract into the context parameters under its type name so
            // activities can read it; the cast requires ContextParameter to implement the internal
            // interface.
            var internalContextParameter = (IInternalWorkflowContextParameter)ContextParameter;
            internalContextParameter.ParameterCollection.Add(typeof(WorkflowProgressDataContract).Name, WorkflowProgress);

            // With no usable business key, the workflow is keyed by its explicit instance id when
            // one was given; otherwise Key stays empty.
            if (Key == null || string.IsNullOrEmpty(Key) || (Guid?)Key == Guid.Empty)
            {
                if (instanceId != null && instanceId.Value != Guid.Empty)
                {
                    Key = instanceId.Value;
                }
            }
        }

        /// <summary>
        /// Logs and fails the workflow only when ManageException has not already done so for this
        /// abort. Automatic workflows are then killed as well, and in every case the application's
        /// handlers are detached.
        /// </summary>
        private void OnAborted(WorkflowApplicationAbortedEventArgs obj)
        {
            if (_unhandledExceptionAlreadyHandled == false)
            {
                LogToDiagnostic(new WorkflowException(obj.Reason, _type, InstanceId, GetMasterWorkflowInstanceId(), ExceptionTracker.ExecutionPath), ErrorCode.WorkflowAborted);

                State = WorkflowState.Failed;
                WorkflowScheduler.Complete(InstanceId);
                WorkflowFailureEvent.Raise(this, new WorkflowArgs(this));

                if (IsAutomatic)
                {
                    Kill();
                }
            }

            RemoveWorkflowEvents();
        }
        /// <summary>
        /// Once the application unloads, its handlers are dropped so later callbacks from it do not
        /// reach this object.
        /// </summary>
        private void OnUnload(WorkflowApplicationEventArgs obj)
        {
            RemoveWorkflowEvents();
        }

        /// <summary>
        /// Clears the delegates on the application itself; after this none of its lifecycle events
        /// reach this workflow.
        /// </summary>
        private void RemoveWorkflowEvents()
        {
            if (WfApplication != null)
            {
                WfApplication.Completed = null;
                WfApplication.Idle = null;
                WfApplication.OnUnhandledException = null;
                WfApplication.Aborted = null;
                WfApplication.Unloaded = null;
            }
        }

        /// <summary>
        /// Runs at the end of Create's setup, after the state is Created and the progress record
        /// exists but before the progress contract is published to the context.
        /// </summary>
        protected virtual void OnWorkflowCreated() { }

        /// <summary>
        /// A null sequence becomes an empty array. IsSpyingMode is taken out before validation
        /// because it is not among the parameter definitions, and the dictionary cannot hit a
        /// duplicate key since validation rejects repeated names.
        /// </summary>
        private Dictionary<string, object> ConvertParameters(IEnumerable<WorkflowParameter> parameters)
        {
            var arrayParameters = parameters == null ? new WorkflowParameter[0] : (parameters as WorkflowParameter[] ?? parameters.ToArray());

            arrayParameters = ProcessIsSpyingModeParameter(arrayParameters);
            ValidateParameters(arrayParameters, _parameterDefinitions);

            return arrayParameters.ToDictionary(parameter => parameter.Name, parameter => parameter.Value);
        }

        /// <summary>
        /// The IsSpyingMode value must be a bool or the cast throws; when the parameter is absent
        /// the current flag is left as it is.
        /// </summary>
        private WorkflowParameter[] ProcessIsSpyingModeParameter(WorkflowParameter[] parameters)
        {
            var spyingModeParameter = parameters.FirstOrDefault(i => i.Name == "IsSpyingMode");
            if (spyingModeParameter != null)
            {
                IsSpyingMode = (bool)spyingModeParameter.Value;
            }

            return parameters.Where(i => i.Name != "IsSpyingMode").ToArray();
        }

        /// <summary>
        /// Checks the arguments against their definitions and throws ArgumentException on the first
        /// problem. The count must match when validateCount is set, every name must be defined,
        /// values may be converted in place to the defined Guid or enum type, the resulting type
        /// must equal the defined one or derive from it, and no name may occur twice.
        /// </summary>
        protected void ValidateParameters(WorkflowParameter[] parameters, ReadOnlyCollection<ParameterDefinition> parameterDefinitions, bool validateCount = true)
        {
            if (validateCount && parameters.Length != parameterDefinitions.Count)
            {
                throw new ArgumentException(string.Format("Invalid number of arguments sent to workflow {0}",
                    GetType()));
            }

            foreach (WorkflowParameter parameter in parameters)
            {
                ParameterDefinition definition =
                    parameterDefinitions.FirstOrDefault(pd => pd.Name == parameter.Name);

                if (definition == null)
                {
                    throw new ArgumentException(string.Format("Invalid argument {0} passed to workflow {1}",
                        parameter.Name,
                        GetType()));
                }

                if (parameter.Value != null)
                {
                    // hack to handle null singular Guid parameters that are sometimes serialized as empty strings

                    if (definition.ValueType == typeof(System.Guid))
                    {
                        // Only string values are parsed into Guids; a value that is already a Guid
                        // passes through unchanged.
                        var emptyStringValue = parameter.Value as string;
                        if (emptyStringValue != null)
                        {
                            System.Guid resultGuid;
                            if (Guid.TryParse(emptyStringValue, out resultGuid))
                            {
                                parameter.Value = resultGuid;
                            }
                        }
                    }
                    else if (definition.ValueType.IsEnum)
                    {
                        // Enum.Parse accepts a member name or its numeric text, so "Red" and "1"
                        // both work for a matching enum, while an unknown name throws
                        // ArgumentException.
                        parameter.Value = System.Enum.Parse(definition.ValueType, parameter.Value.ToString());
                    }

                    if (parameter.Value.GetType() != definition.ValueType
                        && parameter.Value.GetType().IsSubclassOf(definition.ValueType) == false)
                    {
                        throw new ArgumentException(string.Format("Invalid argument type {0} for argument {1}",
                            parameter.Value.GetType(),
                            parameter.Name));
                    }
                }

                //Check no duplicate arguments. This must be done in this method because
                //the workflow context implements a dictionary which would raise an exception
                //when adding a dupliacte item to the dictionary, thus making it impossible to check
                //if the parameter argument are all passed only one time.
                if (parameters.Count(p => p.Name == parameter.Name) > 1)
                {
                    // The duplicate check counts over the whole array for each parameter, so the
                    // first repeated name found in order is the one reported.
                    throw new ArgumentException(string.Format("Argument {0} is specified more than one time in workflow {1}"
                        , parameter.Name, GetType()));
                }
            }
        }

        /// <summary>
        /// Handles an exception no activity caught: it logs with the execution path, marks the
        /// workflow Failed, releases it from the scheduler, raises the failure event and calls the
        /// optional handler. Automatic workflows are also killed. Returning Abort makes the runtime
        /// abort the instance, and the flag set first keeps OnAborted from repeating this work.
        /// </summary>
        private UnhandledExceptionAction ManageException(WorkflowApplicationUnhandledExceptionEventArgs arg)
        {
            _unhandledExceptionAlreadyHandled = true;

            LogToDiagnostic(new WorkflowException(arg.UnhandledException, _type, InstanceId, GetMasterWorkflowInstanceId(), ExceptionTracker.ExecutionPath), ErrorCode.UnexpectedFailure);

            State = WorkflowState.Failed;
            WorkflowScheduler.Complete(InstanceId);
            WorkflowFailureEvent.Raise(this, new WorkflowArgs(this));

            ManageExceptionHandler?.Invoke(arg);

            if (IsAutomatic)
            {
                Kill();
            }

            return UnhandledExceptionAction.Abort;
        }

        /// <summary>
        /// Every diagnostic is attributed to the current active user context.
        /// </summary>
        protected void LogToDiagnostic(Exception exception, ErrorCode errorCode)
        {
            ApplicationLogger.LogError(exception, errorCode, ActiveUserContext);
        }

        protected void LogTrace(string msg, ErrorCode errorCode)
        {
            ApplicationLogger.LogTrace(msg, errorCode, ActiveUserContext);
        }

        /// <summary>
        /// Runs this <see cref="WorkflowBase"/>
        /// </summary>
        /// <remarks>Called once per workflow instance</remarks>
        public void Run()
        {
            // Compares the enum numerically, so a second call, or any call once the state is at or
            // past Running, does nothing.
            if (State >= WorkflowState.Running) { return; }

            State = WorkflowState.Running;

            // Uses the ownership-adjusted Priority: an owned workflow with configured priority 5
            // reads 1 and runs on the responsive context.
            if (Priority < 10)
            {
                WfApplication.SynchronizationContext = ResponsiveSynchronizationContext;
            }
            else
            {
                WfApplication.SynchronizationContext = BatchSynchronizationContext;
            }

            WfApplication.Run();
        }

        /// <summary>
        /// Called when a request data is received
        /// </summary>
        /// <param name="requestDataEventArgs">Request args containing data</param>
        /// <remarks>Called once per request</remarks>
        private void OnReceiveRequestData(object sender, RequestDataEventArgs requestDataEventArgs)
        {
            // Stores data an activity is requesting from the client. A working contract is forced
            // to not submitted, and the write passes true so the stored IsSubmitted does not
            // overwrite that. The new entry's version is copied onto the event args before the
            // request is relayed to listeners.
            if (requestDataEventArgs.RequestValue is WorkingWorkflowDataContract)
            {
                //We should never receive a submit flag on a request to get a user working data contract
                ((WorkingWorkflowDataContract)requestDataEventArgs.RequestValue).IsSubmitted = false;
            }

            var stashes = AddOrUpdate(new Dictionary<string, object>() { { requestDataEventArgs.RequestName, requestDataEventArgs.RequestValue } }, true);

            if (stashes != null && stashes.Any())
            {
                var stash = stashes.First();
                requestDataEventArgs.Version = stash.Version;
            }
            WorkflowRequestDataEvent.Raise(this, new WorkflowRequestDataArgs(this, requestDataEventArgs));
        }

        /// <summary>
        /// Builds a validation error with one result that carries the English text, the submitted
        /// version as target, and the request name as key, plus a matching French localized entry.
        /// </summary>
        private ValidationJalsavanError GenerateValidationVersionException(IWorkflowSubmitDataContract submitDataContract, StringDataContract localizedMessages)
        {
            var validationJalsavanError = new ValidationJalsavanError { ValidationsErrors = new ValidationResults(), LocalizedValidationMessages = new List<LocalizedValidationResult>() };

            var validationResult = new ValidationResult(localizedMessages.English, submitDataContract.Version, submitDataContract.RequestName, null, null);

            validationJalsavanError.ValidationsErrors.AddResult(validationResult);

            validationJalsavanError.LocalizedValidationMessages.Add(new LocalizedValidationResult { LocalizedValidationMessage = localizedMessages.French, ValidationResult = validationResult });

            return validationJalsavanError;
        }

        /// <summary>
        /// Called when the workflow data received is submitted
        /// </summary>
        /// <param name="submitDataContract">Request data contract containing the new data sent to the workflow</param>
        /// <param name="userContext">Current User Context</param>
        /// <remarks>Called once per request data submission</remarks>
        public virtual void SetData(IWorkflowSubmitDataContract submitDataContract, IUserContext userContext)
        {
            // Manage notification from client --> Confirm to server its reception
            WorkflowEventManager.ManageNotification(submitDataContract.RequestName);

            // Check access based on the calling user context
            var accessStatus = CheckAccess(userContext, new ReadOnlyDictionary<string, object>(new Dictionary<string, object>() { { submitDataContract.RequestName, submitDataContract } }));

            // If access allow reassign the new user context to the user context container
            if (accessStatus.HasFlag(AccessStatus.Allow))
            {
                // CheckAccess either throws or returns flags; only an Allow result switches the
                // active user to the caller.
                ActiveUserContext = userContext;
            }

            // Version check against the stash for working contracts, skipped on the first
            // submission when there is no version yet. Example with the stash at 7: a client at 5
            // is aligned to 7 and its data proceeds; a client at 7 proceeds as is; a client at 9
            // is rejected, gets a validation notification, and its data is restashed as request
            // data, which moves the stash to 8.
            var stashVersion = LastStashVersion;
            var clientWorkingWorkflowDataContract = submitDataContract.Data as WorkingWorkflowDataContract;

            // Ignore the backend version check if it is the first submission.
            if (stashVersion != null && clientWorkingWorkflowDataContract != null)
            {
                if (submitDataContract.Version < stashVersion)
                {
                    // Align the submitted version on the backend version.
                    submitDataContract.Data = clientWorkingWorkflowDataContract;
                    submitDataContract.Version = stashVersion;
                }

                if (submitDataContract.Version > stashVersion)
                {
                    // If a submit occurs and the version is higher than the backend,
                    // there is a miss synchronization between the client and the backend.
                    // An error notification is sent.
                    clientWorkingWorkflowDataContract.IsSubmitted = false;
                    WorkflowEventManager.SendValidationNotification(submitDataContract.RequestName, null,
                        GenerateValidationVersionException(submitDataContract, new StringDataContract(Resources.WorkflowBase.ResourceManager, "StashVersion")), NotificationIdentifier.StashVersionDifferentBetweenClientAndServer, false);
                    // Restashes the client's data as a new request with IsSubmitted false, so the
                    // client receives it back with a fresh version and can submit again.
                    OnReceiveRequestData(this, new RequestDataEventArgs(submitDataContract.RequestName, submitDataContract.Data));
                    return;
                }
            }


            // Find the request that coresponds to the data sent
            var request =
                _dataRequests.FirstOrDefault(r => r.Name == submitDataContract.RequestName);

            // The check happens before the bookmark is resumed, so an unknown request name never
            // reaches the workflow and surfaces as NotImplementedException.
            if (request == null)
            {
                throw GetRequestNotImplementedException(submitDataContract.RequestName);
            }

            // A working contract stays in the stash marked submitted, and the write passes true so
            // the old IsSubmitted is not copied over it. Any other data is removed from the stash,
            // because the request is answered by this submission.
            if (submitDataContract.Data is WorkingWorkflowDataContract)
            {
                // Don't remove request data from stash but mark IsSubmitted = true for a 
                // working data contract.
                ((WorkingWorkflowDataContract)submitDataContract.Data).IsSubmitted = true;
                TryAddStash(submitDataContract.RequestName, submitDataContract.Data, true, true);
            }
            else
            {
                lock (_lockObjectStash)
                {
                    WorkflowStash workflowStash;
                    _workflowStash.TryRemove(submitDataContract.RequestName, out workflowStash);
                }
            }

            if (submitDataContract.Data != null)
            {
                var requestType = submitDataContract.Data.GetType();

                // The submitted data must be exactly the request's declared type or derive from
                // it; null data skips this check.
                if (requestType != request.Type && (requestType.IsSubclassOf(request.Type) == false))
                {
                    throw new ArgumentException(
                        string.Format("Request {0} must be of type {1} but {2} type was supplied.", request.Name, request.Type, requestType));
                }
            }

            // Call the event data to resume the corresponding bookmark
            WorkflowEventManager.SetData(submitDataContract.RequestName, submitDataContract.Data);
        }

        /// <summary>
        /// Keeps retrying when ResumeBookmark times out, for as long as the workflow is Created or
        /// Running. Other exceptions propagate to the caller, and when the state leaves those two,
        /// for example after Cancel, the loop ends without resuming.
        /// </summary>
        public void ResumeBookmarkCallback(string bookmarkName, object data)
        {
            bool bookResumed = false;

            while (!bookResumed && IsActive())
            {
                try
                {
                    WfApplication.ResumeBookmark(bookmarkName, data);
                    bookResumed = true;
                }
                catch (TimeoutException)
                {
                }
            }
        }

        /// <summary>
        /// Base workflows have no master and report Guid.Empty; the value goes into diagnostics and
        /// the progress record.
        /// </summary>
        protected virtual Guid GetMasterWorkflowInstanceId()
        {
            return Guid.Empty;
        }

        private bool IsActive()
        {
            return State == WorkflowState.Created || State == WorkflowState.Running;
        }

        /// <summary>
        /// Cancels once: Cancel and Failed states return at once, before and after the semaphore.
        /// For a started workflow it swaps in an Unloaded handler that flags the unload, cancels
        /// the application, cancels pending event manager work and sets the cancel event, then
        /// waits up to 60 seconds for the unload. Without the unload in time, the timeout is
        /// logged, progress is closed and the workflow is killed; otherwise Complete runs. A
        /// workflow that was only created skips the application cancel and completes directly.
        /// </summary>
        public void Cancel()
        {
            if (State == WorkflowState.Cancel || State == WorkflowState.Failed)
            {
                return;
            }

            // The semaphore is named from the type name and this object's hash code, so concurrent
            // Cancel calls on one instance queue up behind each other.
            using (var semaphore = SemaphoreHelper.CreateSemaphore((GetType().Name + GetHashCode()), 1))
            {
                if (State == WorkflowState.Cancel || State == WorkflowState.Failed)
                {
                    return;
                }

                // Local copy of the state that only the Unloaded handler changes; the exchange is
                // interlocked because that handler may run on another thread than the wait below.
                int internalState = (int)State;

                bool isActive = (State != WorkflowState.Created);

                if (isActive)
                {
                    // Replacing OnUnload here means the unload caused by this cancel only flips
                    // the local flag; the handlers are detached explicitly at the end instead.
                    WfApplication.Unloaded = null;

                    WfApplication.Unloaded += (args) =>
                    {
                        Interlocked.Exchange(ref internalState, (int)WorkflowState.Cancel);
                    };
                }

                try
                {
                    // Setting Cancel first makes IsActive false, so ResumeBookmarkCallback stops
                    // retrying and the waiting loops in OnComplete exit.
                    State = WorkflowState.Cancel;

                    if (isActive)
                    {
                        // OnComplete is detached so the cancelled run is not treated as a normal
                        // completion; Complete is called from the finally block instead.
                        WfApplication.Completed -= OnComplete;
                        IAsyncResult result = WfApplication.BeginCancel((callback) => { }, null);

                        WorkflowEventManager.CancelAll(false);

                        WfApplication.EndCancel(result);
                    }

                    _cancelEvent.Set(); //For idle workflows so that the bookmark are withdrawn and the born tread can return.
                }
                finally
                {
                    // SpinUntil returns false once 60000 milliseconds pass without the unload
                    // flag; a workflow that was only created never waits here and goes straight to
                    // the else branch.
                    if (isActive && !SpinWait.SpinUntil(() => internalState == (int)WorkflowState.Cancel, 60000))
                    {
                        WfApplication.Unloaded = null;

                        semaphore.Release();
                        LogToDiagnostic(new WorkflowCancelTimeoutException(WorkflowType, InstanceId, GetMasterWorkflowInstanceId(),
                            ExceptionTracker.ExecutionPath), ErrorCode.WorkflowCancelTimeout);
                        CompleteWorkflowProgress();

                        Kill();
                    }
                    else
                    {
                        WfApplication.Unloaded = null;
                        Complete(null, false);

                        semaphore.Release();
                    }
                    RemoveWorkflowEvents();
                }
            }
        }

        /// <summary>
        /// Marks the workflow Killed and completes it with the kill message sent to notifications.
        /// It is logged and counted only when the workflow was not already Failed or Cancelled, so
        /// kills that follow a failure or a timed-out cancel are not reported twice.
        /// </summary>
        public void Kill()
        {
            if (State != WorkflowState.Failed && State != WorkflowState.Cancel)
            {
                LogToDiagnostic(new WorkflowKillException(WorkflowType, InstanceId, GetMasterWorkflowInstanceId(),
                    ExceptionTracker.ExecutionPath), ErrorCode.WorkflowKilled);

                // The analytic counter is incremented only when the bit with value 16 is clear in
                // CreationOptions.
                if ((CreationOptions & 16) == 0)
                {
                    DataAnalyticLogger.IncrementMetricCounter(AnalyticMetricType.Count, AnalyticCategory.Workflow, new List<AnalyticTag>
                    {
                        new AnalyticTag(AnalyticTagType.WorkflowType, WorkflowType.ToString()),
                        new AnalyticTag(AnalyticTagType.TenantId, ActiveUserContext.TenantId.ToString()),
                    });
                }
            }

            // Set before Complete, so OnWorkflowCompleted takes its events history path for a
            // killed workflow.
            State = WorkflowState.Killed;

            Complete(null, true);

            bool terminated = false;

            try
            {
                if (IsActive())
                {
                    WfApplication.Terminate("kill", TimeSpan.FromSeconds(10));
                }
                else
                {
                    terminated = true;
                }
            }
            catch (TimeoutException)
            {
                terminated = true;
            }

            if (terminated)
            {
                ThreadHelper.Kill(InstanceId);
            }
        }

        #region Workflow metadatas

        private List<Milestone> _milestones;
        private List<Checkpoint> _latencyCheckpoints;
        private readonly object _lockObjectStash;
        /// <summary>
        /// Created in InitializeWorkflow and never replaced, so every read of it in this class sees
        /// the same dictionary.
        /// </summary>
        private ConcurrentDictionary<string, WorkflowStash> _workflowStash;
        /// <summary>
        /// Backing field for LastStashVersion; it stays null until the first write to the stash.
        /// </summary>
        private StashVersion _lastStashVersion;

        /// <summary>
        /// Returns the milestones
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<Milestone> GetMilestones()
        {
            // Returns the live list; UpdateMilestone changes its entries in place, so callers see
            // states move without getting a new list.
            return _milestones;
        }

        public List<Checkpoint> GetLatencyCheckpoint()
        {
            return _latencyCheckpoints;
        }

        public ReadOnlyCollection<ParameterDefinition> GetParameterDefinitions()
        {
            return _parameterDefinitions;
        }

        public ReadOnlyCollection<ParameterDefinition> GetServerParameterDefinitions()
        {
            return _serverParameterDefinitions;
        }

        public ReadOnlyCollection<WorkflowDataRequest> GetDataRequestDefinitions()
        {
            return _dataRequests;
        }

        public ReadOnlyCollection<TagDefinition> GetTags()
        {
            return _tagDefinitions;
        }

        public ReadOnlyCollection<ParameterDefinition> GetResults()
        {
            return _results;
        }

        /// <summary>
        /// A snapshot of the current request names; later stash writes do not change the returned
        /// list.
        /// </summary>
        public List<string> GetActiveRequests()
        {
            return _workflowStash.Keys.ToList();
        }

        /// <summary>
        /// Hands notification work to the scheduler with this workflow's priority and tenant, so it
        /// runs in the same queue as the workflow.
        /// </summary>
        private void ScheduleManageNotification(WorkflowNotificationResponse response, Action<WorkflowNotificationResponse> callback, string name)
        {
            WorkflowScheduler.ScheduleManageNotification(InstanceId, Priority, ActiveUserContext.TenantId, response, callback, name);
        }

        public void ManageNotification(WorkflowNotificationResponse response, IUserContext userContext, Guid? batchUniqueId = null, bool batchInProgress = false)
        {
            WorkflowEventManager.ManageNotification(response, userContext, batchUniqueId, batchInProgress);
        }

        /// <summary>
        /// Normal completion from the application. It first waits, with no time limit, while
        /// notifications for this instance still must be handled, then up to one more minute for
        /// those waiting on completion, polling once a second. Either wait ends early if the
        /// workflow is Cancel, Killed or Failed. Only a Running workflow becomes Completed before
        /// the outputs are passed to Complete.
        /// </summary>
        protected virtual void OnComplete(WorkflowApplicationCompletedEventArgs arg)
        {
            while (State != WorkflowState.Cancel && State != WorkflowState.Killed && State != WorkflowState.Failed && WorkflowEventManager.NotificationPool.MustManageNotifications(InstanceId))
            {
                _manageNotificationEvent.WaitOne(1000);
            }

            var waitingEndDateTime = DateTime.Now.AddMinutes(1);
            while (State != WorkflowState.Cancel && State != WorkflowState.Killed && State != WorkflowState.Failed && WorkflowEventManager.NotificationPool.MustManageNotificationsWaitingComplete(InstanceId) && DateTime.Now <= waitingEndDateTime)
            {
                _manageNotificationEvent.WaitOne(1000);
            }
            // After this the event is disposed, and the pending waiting-complete notifications for
            // this instance are dropped.
            _manageNotificationEvent.Dispose();
            WorkflowEventManager.NotificationPool.ClearAllNotificationsWaitingComplete(InstanceId);

            // Other states are kept, so a workflow cancelled while completing still reports
            // Cancel.
            if (State == WorkflowState.Running)
            {
                State = WorkflowState.Completed;
            }

            Complete(arg.Outputs, false);
        }

        protected virtual void SaveEventsHistory(IUnityContainer unityContainer, IUserContext activeUserContext, EventsHistoryDataContract[] eventsHistoryDataContract)
        {
        }

        protected virtual bool AddExecutionPath()
        {
            return false;
        }

        /// <summary>
        /// For states other than Completed and Cancel, such as Killed, the stashed events history
        /// is saved. Any additional details are appended to the first record, the save runs, both
        /// entries are removed, and the commerce recovery hook follows. A Completed workflow whose
        /// AddExecutionPath returns true instead gets a WorkflowExecutionPath output, replacing any
        /// existing one. Errors in either path are logged, and WorkflowCompletedEvent is raised in
        /// every case.
        /// </summary>
        protected virtual void OnWorkflowCompleted(WorkflowCompleteEventArgs args)
        {
            if (State != WorkflowState.Completed && State != WorkflowState.Cancel)
            {
                var eventsHistoryData = TryGetStash("EventsHistory.EventsHistoryDataRetrieveStash") as EventsHistoryDataContract[];
                if (eventsHistoryData != null)
                {
                    var eventsHistoryAdditionalData = TryGetStash("EventsHistory.EventsHistoryAdditionalDataRetrieveStash") as EventsHistoryDetailDataContract[];
                    if (eventsHistoryAdditionalData != null && eventsHistoryAdditionalData.Any())
                    {
                        var details = eventsHistoryData.First().EventsHistoryDetails.ToList();
                        details.AddRange(eventsHistoryAdditionalData);
                        eventsHistoryData.First().EventsHistoryDetails = details.ToArray();
                    }

                    try
                    {
                        SaveEventsHistory(GlobalContainer.Unity, ActiveUserContext, eventsHistoryData.ToArray());
                    }
                    catch (Exception exception)
                    {
                        LogToDiagnostic(exception, ErrorCode.WorkflowEventsHistorySaveFailed);
                    }

                    TryRemoveStash("EventsHistory.EventsHistoryDataRetrieveStash");
                    TryRemoveStash("EventsHistory.EventsHistoryAdditionalDataRetrieveStash");
                }

                try
                {
                    TryCommerceRecovery();
                }
                catch (Exception exception)
                {
                    LogToDiagnostic(exception, ErrorCode.WorkflowEventsHistorySaveFailed);
                }
            }
            else if (State == WorkflowState.Completed && AddExecutionPath())
            {
                try
                {
                    if (args.OutputParameters.ContainsKey("WorkflowExecutionPath"))
                    {
                        args.OutputParameters.Remove("WorkflowExecutionPath");
                    }
                    args.OutputParameters.Add("WorkflowExecutionPath", WorkflowException.GetMessage(WorkflowType, InstanceId, GetMasterWorkflowInstanceId(), ExceptionTracker.ExecutionPath));
                }
                catch (Exception exception)
                {
                    LogToDiagnostic(exception, ErrorCode.WorkflowEventsHistorySaveFailed);
                }
            }

            WorkflowCompletedEvent.Raise(this, args);
        }

        protected virtual void TryCommerceRecovery()
        {
        }

        /// <summary>
        /// Final teardown for normal completion, cancel and kill. It detaches every handler added
        /// in InitializeWorkflow, cancels pending event manager work (sending the kill message when
        /// asked), raises completion, releases the scheduler entry and closes the progress record.
        /// </summary>
        private void Complete(IDictionary<string, object> outputs, bool sendKillWorkflowMessageToNotification)
        {
            _milestoneTracker.ActivityStateChangedEvent.Event -= OnActivityStateChanged;
            _latencyCheckpointTracker.ActivityStateChangedEvent.Event -= OnLatencyCheckpointActivityStateChanged;
            WorkflowEventManager.RequestDataEvent.Event -= OnReceiveRequestData;
            WorkflowEventManager.ClosableChangedEvent.Event -= OnIsClosableChangedRaised;
            WorkflowEventManager.WorkflowAssociatedInfoEvent.Event -= OnWorkflowUpdateAssociatedInfoRaised;
            WorkflowEventManager.WorkflowUpdateTagsEvent.Event -= OnWorkflowUpdateTagsRaised;
            WorkflowEventManager.AddStashDataEvent.Event -= OnAddStashDataRaised;
            WorkflowEventManager.RemoveStashDataEvent.Event -= OnRemoveStashDataRaised;
            WorkflowEventManager.GetStashDataEvent.Event -= OnGetStashDataRaised;
            WorkflowEventManager.WorkflowEvent.Event -= OnWorkflowEventRaised;
            WorkflowEventManager.CanCancelWorkflowChangedEvent.Event -= OnCanCancelWorkflowChangedRaised;
            // Pending event manager work is cancelled before completion is raised, so listeners of
            // WorkflowCompletedEvent see no outstanding requests.
            WorkflowEventManager.CancelAll(sendKillWorkflowMessageToNotification);
            WorkflowEventManager.WorkflowDsqEvent.Event -= OnWorkflowDsqEventRaised;
            WorkflowEventManager.MasterWorkflowDataContractChangedEvent.Event -= OnMasterWorkflowDataContractChangedEventRaised;
            WorkflowEventManager.ActivityStateChangedEvent.Event -= OnNotificationStateChanged;
            WorkflowEventManager.AllMasterWorkflowDataContractChangedEvent.Event -= OnAllMasterWorkflowDataContractChangedEventRaised;
            WorkflowEventManager.CompleteWorkflowSchedulerEvent.Event -= OnCompleteWorkflowSchedulerEventRaised;
            WorkflowEventManager.MasterWorkflowHandleCustomActionEvent.Event -= OnMasterWorkflowHandleCustomActionEventRaised;

            OnWorkflowCompleted(new WorkflowCompleteEventArgs(this, outputs));

            if (WorkflowScheduler != null)
            {
                WorkflowScheduler.Complete(InstanceId);
            }

            CompleteWorkflowProgress();
        }

        /// <summary>
        /// Call by the milestones tracker when an activity state is changed.
        /// </summary>
        /// <param name="sender">Object emitting the event</param>
        /// <param name="activityStateRecordArgs">Args associated with the event</param>
        protected virtual void OnActivityStateChanged(object sender, ActivityStateRecordArgs activityStateRecordArgs)
        {
            // The tracker reports the activity's display name and state string; a tracked activity
            // whose name matches no milestone makes UpdateMilestone throw.
            lock (_lockMilestone)
            {
                var milestone = UpdateMilestone(activityStateRecordArgs.Record.Activity.Name, activityStateRecordArgs.Record.State);
                WorkflowMilestoneUpdateEvent.Raise(sender, new WorkflowMilestoneUpdateEventArgs(this, new MilestoneUpdate() { InstanceId = InstanceId, Milestone = milestone }));
            }
        }

        protected void OnNotificationStateChanged(object sender, ActivityStateArgs activityStateArgs)
        {
            lock (_lockMilestone)
            {
                // When the event carries a manual milestone name, that name selects the milestone
                // instead of the activity name.
                var milestone = UpdateMilestone(activityStateArgs.ActivityName.ToString(), activityStateArgs.State.ToString(), activityStateArgs.ManualMilestoneName);
                WorkflowMilestoneUpdateEvent.Raise(sender, new WorkflowMilestoneUpdateEventArgs(this, new MilestoneUpdate() { InstanceId = InstanceId, Milestone = milestone }));
            }
        }

        /// <summary>
        /// Finds the milestone by case-insensitive name, preferring the manual name when given, and
        /// sets its state in place. First throws InvalidOperationException when no milestone
        /// matches. Example: state "Closed" gives Closed, while any state string other than
        /// "Executing" or "Closed" gives Unknown.
        /// </summary>
        protected Milestone UpdateMilestone(string activityName, string state, string manualMilestoneName = null)
        {
            Milestone milestone;
            if (!string.IsNullOrWhiteSpace(manualMilestoneName))
            {
                milestone = _milestones.First(m => m.Name.Equals(manualMilestoneName, StringComparison.InvariantCultureIgnoreCase));
            }
            else
            {
                milestone = _milestones.First(m => m.Name.Equals(activityName, StringComparison.InvariantCultureIgnoreCase));
            }
            milestone.State = GetState(state);
            return milestone;
        }

        /// <summary>
        /// Adds or overwrites one entry and creates the dictionary if ProcessParameters has not run
        /// yet; entries added this way are what make the count check in Create pass for server
        /// parameters.
        /// </summary>
        protected void SetParameter(string key, object value)
        {
            if (Parameters == null)
            {
                Parameters = new Dictionary<string, object>();
            }

            if (Parameters.ContainsKey(key))
            {
                Parameters[key] = value;
            }
            else
            {
                Parameters.Add(key, value);
            }
        }

        private void OnLatencyCheckpointActivityStateChanged(object sender, ActivityStateRecordArgs args)
        {
        }

        #endregion

        /// <summary>
        /// The recognized strings are the same ones added to the tracking queries in
        /// InitializeWorkflow.
        /// </summary>
        private static MilestoneState GetState(string state)
        {
            switch (state)
            {
                case "Executing": return MilestoneState.Executing;
                case "Closed": return MilestoneState.Closed;
                default: return MilestoneState.Unknown;
            }
        }

        /// <summary>
        /// Same lookup as SetData, throwing the same NotImplementedException for an unknown request
        /// name.
        /// </summary>
        public Type GetRequestType(string requestName)
        {
            var request = _dataRequests.FirstOrDefault(r => r.Name == requestName);

            if (request != null)
            {
                return request.Type;
            }

            throw GetRequestNotImplementedException(requestName);
        }

        private NotImplementedException GetRequestNotImplementedException(string requestName)
        {
            return new NotImplementedException(string.Format("The request {0} is not configured for the {1} workflow implementation.",
                requestName, GetType()));
        }
        #endregion

        #region Active user context

        /// <summary>
        /// Reads and writes go through the container that is also an application extension, so
        /// activities see the new user at once.
        /// </summary>
        public IUserContext ActiveUserContext
        {
            get { return UserContextContainer.UserContext; }
            set { UserContextContainer.UserContext = value; }
        }
        #endregion active User Context

        /// <summary>
        /// Assigning an unchanged value raises nothing; any change raises WorkflowFlagEvent once.
        /// </summary>
        public WorkflowFlag Flag
        {
            get { return _flag; }
            set
            {
                if (value == _flag) { return; }

                _flag = value;

                WorkflowFlagEvent.Raise(this, new WorkflowArgs(this));
            }
        }

        /// <summary>
        /// Changing this also updates the IsClosable bit of Flag. SetIsClosableFlag can change that
        /// bit without touching this field, as ProcessParameters does.
        /// </summary>
        public virtual bool IsWorkflowClosable
        {
            get { return _isWorkflowClosable; }
            set
            {
                if (value == _isWorkflowClosable)
                {
                    return;
                }

                _isWorkflowClosable = value;

                SetIsClosableFlag(_isWorkflowClosable);
            }
        }

        protected virtual void SetIsClosableFlag(bool isClosable)
        {
            ChangeWorkflowFlag(WorkflowFlag.IsClosable, isClosable);
        }

        private void OnIsClosableChangedRaised(object sender, ClosableChangedEventArgs closableChangedEventArgs)
        {
            IsWorkflowClosable = closableChangedEventArgs.NewClosableValue;
        }

        protected virtual void SetCanCancelWorkflow(bool canCancel)
        {
            ChangeWorkflowFlag(WorkflowFlag.CanCancelWorkflow, canCancel);
        }

        private void OnCanCancelWorkflowChangedRaised(object sender, CanCancelWorkflowEventArgs canCancelWorkflowEventArgs)
        {
            SetCanCancelWorkflow(canCancelWorkflowEventArgs.CanCancel);
        }

        /// <summary>
        /// Sets or clears one bit through the Flag property, so the flag event fires only when the
        /// bit actually changes. Example: with IsClosable and CanCancelWorkflow set, clearing
        /// IsClosable leaves only CanCancelWorkflow and raises one event.
        /// </summary>
        protected void ChangeWorkflowFlag(WorkflowFlag flagType, bool flagValue)
        {
            if (flagValue)
            {
                Flag |= flagType;
            }
            else
            {
                Flag &= ~flagType;
            }
        }


        protected virtual void OnWorkflowUpdateAssociatedInfoRaised(object sender, WorkflowUpdateAssociatedInfoArgs workflowUpdateAssociatedInfoArgs)
        {
            // A null key in the event leaves the current key untouched.
            if (workflowUpdateAssociatedInfoArgs.Key != null)
            {
                Key = workflowUpdateAssociatedInfoArgs.Key.Value;
            }
        }

        protected virtual void OnWorkflowUpdateTagsRaised(object sender, WorkflowUpdateTagsEventArgs workflowUpdateTagsEventArgs)
        {
            // All tag slots are written first and a single tag event follows.
            foreach (var tagValue in workflowUpdateTagsEventArgs.TagValues)
            {
                SetTagValue(tagValue.Key.Index, tagValue.Value);
            }

            WorkflowTagEvent.Raise(this, new WorkflowArgs(this));
        }

        /// <summary>
        /// Goes through the public overload, so each stash write requested by an activity also
        /// raises WorkflowStashEvent.
        /// </summary>
        private void OnAddStashDataRaised(object sender, StashDataEventArgs stashDataEventArgs)
        {
            TryAddStash(stashDataEventArgs.StashName, stashDataEventArgs.StashValue);
        }

        private void OnRemoveStashDataRaised(object sender, StashDataEventArgs stashDataEventArgs)
        {
            TryRemoveStash(stashDataEventArgs.StashName);
        }

        private void OnGetStashDataRaised(object sender, StashDataEventArgs stashDataEventArgs)
        {
            // The answer is written back onto the event args, which the raising side reads after
            // the event returns.
            stashDataEventArgs.StashValue = TryGetStash(stashDataEventArgs.StashName);
        }

        private void OnWorkflowEventRaised(object sender, WorkflowServerEventArgs workflowEventArgs)
        {
            if (workflowEventArgs == null)
            {
                return;
            }
            // Stamps this workflow's InstanceId on the event before relaying it; null args are
            // ignored.
            workflowEventArgs.WorkflowEvent.InstanceId = InstanceId;
            WorkflowEvent.Raise(sender, new WorkflowBaseEventArgs(this, workflowEventArgs));
        }

        private void OnWorkflowDsqEventRaised(object sender, WorkflowServerEventArgs workflowEventArgs)
        {
            if (workflowEventArgs == null)
            {
                return;
            }
            workflowEventArgs.WorkflowEvent.InstanceId = InstanceId;
            WorkflowDsqEvent.Raise(sender, new WorkflowBaseEventArgs(this, workflowEventArgs));
        }

        private void OnMasterWorkflowDataContractChangedEventRaised(object sender, MasterWorkflowDataContractChangedEventArgs eventArgs)
        {
            // Rebuilt with this workflow as the source while keeping the changed data and change
            // type.
            MasterWorkflowDataContractChangedEvent.Raise(sender, new MasterWorkflowDataContractChangedEventArgs(this, eventArgs.ChangedData, eventArgs.ChangeType));
        }

        private void OnAllMasterWorkflowDataContractChangedEventRaised(object sender, AllMasterWorkflowDataContractChangedEventArgs eventArgs)
        {
            // Passed on unchanged, including the original sender.
            AllMasterWorkflowDataContractChangedEvent.Raise(sender, eventArgs);
        }

        private void OnMasterWorkflowHandleCustomActionEventRaised(object sender, MasterWorkflowHandleCustomActionEventArgs eventArgs)
        {
            MasterWorkflowHandleCustomActionEvent.Raise(sender, new MasterWorkflowHandleCustomActionEventArgs(this, eventArgs.Data));
        }


        #region owner

        /// <summary>
        /// The previous owner moves to LastOwner even when the new owner is the same. A null user
        /// context changes the owner but keeps the current active user.
        /// </summary>
        public void SetOwnerAndContext(WorkflowOwner workflowOwner, IUserContext userContext)
        {
            LastOwner = Owner;
            Owner = workflowOwner;
            SetActiveUserContext(userContext);
        }

        protected void SetActiveUserContext(IUserContext userContext)
        {
            if (userContext != null)
            {
                ActiveUserContext = userContext;
                // The event manager is told about the new user only when the context actually
                // changed.
                WorkflowEventManager.UserContextChanged();
            }
        }

        #endregion owner

        #region Notification pool

        public virtual void SetNotificationPool(IWorkflowNotificationPool notificationPool)
        {
            // Replaces the pool the event manager reads; OnComplete's waits query whatever pool is
            // set here.
            WorkflowEventManager.NotificationPool = notificationPool;
        }

        #endregion Notification pool

        /// <summary>
        /// Validates if a user can modify the state of this <see cref="IWorkflow"/> with the provided user context and the request context
        /// </summary>
        /// <param name="userContext">the user context</param>
        /// <returns></returns>
        public virtual AccessStatus CheckAccess(IUserContext userContext, IReadOnlyDictionary<string, object> context)
        {
            // Denial is signalled by exceptions rather than by a return value: a null context
            // throws ArgumentNullException, and a user other than the current owner throws
            // WorkflowOwnerException. With no owner, any user gets Read and Allow.
            if (userContext == null)
            {
                throw new ArgumentNullException("userContext");
            }

            // For the soft user owner validation
            if (Owner != null && userContext.UserUid != Owner.UniqueId)
            {
                throw new WorkflowOwnerException(this, userContext.UserName, "Invalid workflow owner.");
            }

            return AccessStatus.Read | AccessStatus.Allow;
        }

        public WorkflowType RequestedActionWorkflowType { get; set; }

        public int CreationOptions { get; set; }

        /// <summary>
        /// Creates the progress record through the service. The tenant comes from
        /// ActiveUserContext, so Create sets the user first. A failure is logged and not rethrown,
        /// which leaves the record without a database id, or null if the contract itself could not
        /// be built.
        /// </summary>
        private void CreateWorkflowProgress()
        {
            try
            {
                WorkflowProgress = new WorkflowProgressDataContract(Guid.NewGuid(), ActiveUserContext.TenantId)
                {
                    CreationDate = DateTime.UtcNow,
                    LastStep = WorkflowStep.Unknown,
                    WorkflowInstanceId = InstanceId,
                    WorkflowKey = Key,
                    WorkflowType = WorkflowType,
                    MasterWorkflowInstanceId = GetMasterWorkflowInstanceId(),
                    CreationUserUniqueId = ActiveUserContext?.UserUid,
                    PrescriptionServiceUniqueId = null,
                    LastState = State,
                };

                var createProgress = WorkflowProgressService.CreateProgress(WorkflowProgress);
                if (createProgress != null)
                {
                    // Only a returned record gives the local contract an id; while the id stays at
                    // 0 no progress update is sent.
                    WorkflowProgress.Id = createProgress.Id;
                }
            }
            catch (Exception exception)
            {
                var exceptionToLog = new InvalidOperationException(string.Format("Unable to create the workflowProgress for workflow '{0}' of type '{1}'", InstanceId, WorkflowType), exception);
                LogToDiagnostic(exceptionToLog, ErrorCode.WorkflowProgressNotCreated);
            }
        }

        /// <summary>
        /// Nothing happens before CreateWorkflowProgress has run, which is why the first state
        /// change in Create is never persisted.
        /// </summary>
        private void UpdateWorkflowProgress(WorkflowState workflowState)
        {
            if (WorkflowProgress != null)
            {
                WorkflowProgress.LastState = workflowState;

                if (WorkflowProgress.Id > 0)
                {
                    WorkflowProgressService.UpdateProgress(WorkflowProgress);
                }
            }
        }

        /// <summary>
        /// Only Completed and Cancel write a final Completed step; Killed and Failed leave the
        /// record at its last update. Errors are logged and not rethrown, so teardown continues.
        /// </summary>
        private void CompleteWorkflowProgress()
        {
            try
            {
                switch (State)
                {
                    case WorkflowState.Completed:
                    case WorkflowState.Cancel:
                        WorkflowProgress.LastStep = WorkflowStep.Completed;
                        WorkflowProgress.ModificationUserUniqueId = ActiveUserContext?.UserUid;
                        WorkflowProgress.LastState = State;

                        if (WorkflowProgress.Id > 0)
                        {
                            WorkflowProgressService.UpdateProgress(WorkflowProgress);
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                var exceptionToLog = new InvalidOperationException(string.Format("Unable to complete the workflowProgress for workflow '{0}' of type '{1}'", InstanceId, WorkflowType), exception);
                LogToDiagnostic(exceptionToLog, ErrorCode.WorkflowProgressNotCreated);
            }
        }

        /// <summary>
        /// Sets the current thread's context with the same threshold Run uses: below 10 responsive,
        /// otherwise batch.
        /// </summary>
        public static void SetSynchronizationContext(short priority)
        {
            if (priority < 10)
            {
                SynchronizationContext.SetSynchronizationContext(ResponsiveSynchronizationContext);
            }
            else
            {
                SynchronizationContext.SetSynchronizationContext(BatchSynchronizationContext);
            }
        }
    }
}

/*
 * Hosts the running workflows of one node and tenant: it creates or recalls instances through the
 * Unity container, keeps master workflows in ActiveWorkflows with their slaves reachable through
 * each master's Slaves, and mirrors every change into a tenant-scoped workflow list cache. Create
 * and GetInstance resolve a candidate instance, search for an existing one by key, and otherwise
 * register the new one as a master or attach it to a master as a slave. Instance events are
 * re-raised through the controller's own WorkflowEventHandler properties after InstanceSubscribe
 * wires them, and most of those handlers also refresh the list cache. Owner and observer calls
 * move users between workflows, keeping at most one owned master per user and kicking observers
 * when a spying workflow is taken over. List cache calls are made under _workflowListCacheLock,
 * and instance creation is serialized by _instanceCreationLock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.Cache;
using Infrastructure.Common;
using Infrastructure.Common.Node;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Interface;
using Infrastructure.Workflow.Cache;
using Infrastructure.Workflow.EventArguments;
using Infrastructure.Workflow.Exceptions;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Interfaces.Workflow;

using Unity;
using Unity.Resolution;

using Tenant = Infrastructure.DataContract.Tenant;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Workflow.Helper;
using Pharmacy.DataContract.Workflow.Definition.DIS;

namespace Infrastructure.Workflow
{
    /// <summary>
    /// Public members take instance ids and look the workflow up through FindWorkflow, which checks
    /// masters first and then one level of slaves, so a miss usually makes the method return null,
    /// false or do nothing.
    /// </summary>
    public class WorkflowController
    {
        #region Fields

        /// <summary>
        /// Taken around list cache calls so reads such as GetList and writes from event handlers on
        /// other threads do not interleave.
        /// </summary>
        private readonly object _workflowListCacheLock = new object();
        /// <summary>
        /// Resolved once in the constructor with the tenant passed in, so one controller only ever
        /// writes to that tenant's list.
        /// </summary>
        private IWorkflowListCache _workflowListCache;
        /// <summary>
        /// Serializes the second existence check and the registration in GetInstance, so two
        /// concurrent requests for the same key cannot both register a new instance.
        /// </summary>
        private readonly object _instanceCreationLock = new object();
        private readonly IUnityContainer _container;
        /// <summary>
        /// Passed as a dependency override to every workflow resolved from the container, and
        /// compared with the cached host in SetActiveWorkflow to tell whether a workflow lives on
        /// this node.
        /// </summary>
        private readonly ApplicationNodeParameters _nodeParameters;

        #endregion

        /// <summary>
        /// Within this class entries are added only in GetInstance for workflows created without a
        /// master, and removed when a master completes; slaves are never stored here but in their
        /// master's Slaves dictionary.
        /// </summary>
        protected ConcurrentDictionary<Guid, IMasterWorkflow> ActiveWorkflows { get; private set; }

        /// <summary>
        /// Each handler below is created in the constructor, so consumers can attach to them
        /// without null checks; they are raised by the matching private OnInstance handlers after
        /// InstanceSubscribe wires them to a visible instance.
        /// </summary>
        public WorkflowEventHandler<WorkflowRequestDataArgs> WorkflowRequestDataEvent { get; private set; }

        public WorkflowEventHandler<WorkflowCompleteEventArgs> WorkflowCompletedEvent { get; private set; }

        public WorkflowEventHandler<WorkflowSlaveEventArgs> WorkflowSlaveCompletedEvent { get; private set; }

        public WorkflowEventHandler<WorkflowArgs> WorkflowFailureEvent { get; private set; }

        public WorkflowEventHandler<WorkflowArgs> WorkflowStashEvent { get; private set; }

        /// <summary>
        /// Raised whenever an owner or observer set changes, including when a previous owner is
        /// cleared in CleanupPreviousOwner.
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowOwnerObserversEvent { get; private set; }

        public WorkflowEventHandler<WorkflowMilestoneUpdateEventArgs> WorkflowMilestoneUpdateEvent { get; private set; }

        public WorkflowEventHandler<WorkflowBaseEventArgs> WorkflowEvent { get; private set; }

        public WorkflowEventHandler<WorkflowArgs> WorkflowTagEvent { get; private set; }

        public WorkflowEventHandler<WorkflowArgs> WorkflowKeyEvent { get; private set; }

        public WorkflowEventHandler<WorkflowArgs> WorkflowFlagEvent { get; private set; }

        public WorkflowEventHandler<WorkflowBaseEventArgs> WorkflowDsqEvent { get; private set; }

        public WorkflowEventHandler<WorkflowArgs> WorkflowStateEvent { get; private set; }

        /// <summary>
        /// Raised for workflows created through an IWorklflowCreator and for slaves that become
        /// visible when Move transfers them.
        /// </summary>
        public WorkflowEventHandler<WorkflowArgs> WorkflowCreatedEvent { get; private set; }

        /// <summary>
        /// Raised for each observer removed when a spying workflow is taken over, and once at the
        /// end of KickUser.
        /// </summary>
        public WorkflowEventHandler<WorkflowKickUserArgs> WorkflowKickUserEvent { get; private set; }

        /// <summary>
        /// Optional controller-level pool; when null, notifications added by masters are dropped
        /// and GetNotifications without a master id returns an empty list unless all workflows are
        /// requested.
        /// </summary>
        public IWorkflowNotificationPool NotificationPool { get; set; }
        /// <summary>
        /// Copied into each instance when it is created, so instances created before this is set
        /// keep the value they received.
        /// </summary>
        public IWorkflowScheduler WorkflowScheduler { get; set; }

        public WorkflowController(IUnityContainer container, ApplicationNodeParameters nodeParameters, ITenant tenant)
        {
            _container = container;
            _nodeParameters = nodeParameters;
            ActiveWorkflows = new ConcurrentDictionary<Guid, IMasterWorkflow>();
            WorkflowRequestDataEvent = new WorkflowEventHandler<WorkflowRequestDataArgs>();
            WorkflowCompletedEvent = new WorkflowEventHandler<WorkflowCompleteEventArgs>();
            WorkflowSlaveCompletedEvent = new WorkflowEventHandler<WorkflowSlaveEventArgs>();
            WorkflowFailureEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowStashEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowOwnerObserversEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowMilestoneUpdateEvent = new WorkflowEventHandler<WorkflowMilestoneUpdateEventArgs>();
            WorkflowEvent = new WorkflowEventHandler<WorkflowBaseEventArgs>();
            WorkflowTagEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowKeyEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowFlagEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowDsqEvent = new WorkflowEventHandler<WorkflowBaseEventArgs>();
            WorkflowStateEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowCreatedEvent = new WorkflowEventHandler<WorkflowArgs>();
            WorkflowKickUserEvent = new WorkflowEventHandler<WorkflowKickUserArgs>();

            // The list cache is the only dependency resolved with a tenant override; the event
            // handlers above exist before it, so nothing raised during resolution can find them
            // missing.
            _workflowListCache = container.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(tenant));
        }


        #region PublicMethods

        #region Workflow Creation/Retrieval

        /// <summary>
        /// Retrieves an existing instance of the specified workflow type, bound to the specified target workflow key.
        /// Regardless of its master/slave role, the retrieved instance will have the target workflow key in its own 'Key' property.
        /// If an instance is being retrieved, the 'masterWorkflow' argument must be null; if a 'masterWorkflow' instance is specified,
        /// this method will instead create a new instance of the specified workflow type.
        /// </summary>
        /// <param name="workflowClassType">The type of the workflow instance being retrieved.</param>
        /// <param name="targetWorkflowKey">The key where the retrieved instance will be bound to.</param>
        /// <param name="masterWorkflow">The master workflow instance required. Leave null if retrieving, specify an instance if creating.</param>
        /// <returns></returns>
        public IWorkflow GetExistingInstance(Type workflowClassType, KeyIdentifier targetWorkflowKey, IMasterWorkflow masterWorkflow)
        {
            // The resolved instance is never registered or subscribed; it only carries the target
            // key and its own AdditionnalKeys into the search, which with a master looks in that
            // master's slaves first and then in other masters.
            IWorkflow newLocalInstance = _container.Resolve(workflowClassType, new DependencyOverride<ApplicationNodeParameters>(_nodeParameters)) as IWorkflow;

            // A type that does not resolve to IWorkflow yields null instead of an exception.
            if (newLocalInstance == null)
            {
                return null;
            }

            newLocalInstance.Key = targetWorkflowKey;
            return GetExistingInstance(masterWorkflow, newLocalInstance);
        }


        /// <summary>
        /// Creates or recalls an instance of the specified workflow type.
        /// </summary>
        /// <param name="workflowType"></param>
        /// <param name="owner"></param>
        /// <param name="userContext"></param>
        /// <param name="instanceId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IWorkflow Create(Type workflowType, WorkflowOwner owner, IUserContext userContext, Guid? instanceId, IEnumerable<WorkflowParameter> parameters)
        {
            // GetInstance returns false when an existing instance is recalled, so
            // RequestedActionWorkflowType is stamped only on a recalled instance; a fresh one or a
            // spying takeover returns true and is left as created.
            IWorkflow workflow;
            if (!GetInstance(workflowType, owner, userContext, instanceId, parameters, null, out workflow) && workflow != null)
            {
                workflow.RequestedActionWorkflowType = WorkflowTypeResolver.Resolve(workflowType);
            }
            return workflow;
        }

        /// <summary>
        /// Overload wired into IWorklflowCreator for creating slaves; wfVisibility and
        /// wfContextParam are forwarded unchanged to GetInstance.
        /// </summary>
        public IWorkflow Create(Type workflowType, IMasterWorkflow master, WorkflowOwner owner, IUserContext userContext, Guid? instanceId, IEnumerable<WorkflowParameter> parameters, WorkflowVisibility wfVisibility = WorkflowVisibility.Self, IWorkflowContextParameter wfContextParam = null)
        {
            // Without a master this overload returns null instead of creating a top-level
            // workflow; the other Create overload covers that case.
            if (master == null)
            {
                return null;
            }

            IWorkflow workflow;
            if (!GetInstance(workflowType, owner, userContext, instanceId, parameters, master, out workflow, wfVisibility, wfContextParam) && workflow != null)
            {
                workflow.RequestedActionWorkflowType = WorkflowTypeResolver.Resolve(workflowType);
            }
            return workflow;
        }

        /// <summary>
        /// Handed to workflows as IWorklflowCreator.Move; it transfers a slave from source to
        /// target and only touches the cache, events and notifications once removal,
        /// SetMasterWorkflow and AddSlaveWorkflow have all succeeded.
        /// </summary>
        private void Move(Guid workflowInstanceId, IMasterWorkflow source, IMasterWorkflow target, bool isVisible)
        {
            var isTransfered = false;
            ISlaveWorkflow wfToTransfer;
            // If removal succeeds but a later step fails, the slave is already out of source and
            // nothing here puts it back.
            if (source.RemoveSlaveWorkflow(workflowInstanceId, out wfToTransfer))
            {
                isTransfered = wfToTransfer.SetMasterWorkflow(target);
                if (isTransfered)
                {
                    isTransfered = target.AddSlaveWorkflow(workflowInstanceId, wfToTransfer);
                }
            }

            if (isTransfered)
            {
                lock (_workflowListCacheLock)
                {
                    // The list cache files items by visibility, so a change of visibility is a
                    // delete under the old flag followed by an add under the new one; otherwise
                    // the item is updated in place with the new master id.
                    if (isVisible != wfToTransfer.IsVisible)
                    {
                        _workflowListCache.Delete(GetWorkflowItem(wfToTransfer), isVisible: wfToTransfer.IsVisible);
                        _workflowListCache.Add(GetWorkflowItem(wfToTransfer), isVisible);
                    }
                    else
                    {
                        _workflowListCache.Update(GetWorkflowItem(wfToTransfer), false);
                    }
                }

                // Lets clients of the source master see the slave leave; OnSlaveWorkflowCompleted
                // also deletes the item from the list cache under its current visibility.
                if (wfToTransfer.IsVisible == true)
                    OnSlaveWorkflowCompleted(this, new WorkflowSlaveEventArgs(source, wfToTransfer, new Dictionary<string, object>()));

                // Unsubscribing before IsVisible changes removes exactly the handlers that
                // InstanceSubscribe added for the old visibility; resubscribing afterwards adds
                // the set that matches the new one.
                InstanceUnsubscribe(wfToTransfer);
                wfToTransfer.IsVisible = isVisible;
                InstanceSubscribe(wfToTransfer);
                if (isVisible == true)
                    OnInstanceWorkflowCreated(this, new WorkflowArgs(wfToTransfer));

                // Notifications follow the slave so the target master's pool holds them from now
                // on.
                source.NotificationPool.MoveNotifications(workflowInstanceId, target.NotificationPool);
            }
        }

        #endregion

        #region Workflow Process
        /// <summary>
        /// Runs the workflow synchronously on the calling thread and then refreshes its list cache
        /// item with the state Run left behind.
        /// </summary>
        public IWorkflow Run(Guid workflowInstanceId)
        {
            IWorkflow workflow = FindWorkflow(workflowInstanceId);
            if (workflow != null)
            {
                workflow.Run();

                lock (_workflowListCacheLock)
                {
                    _workflowListCache.Update(GetWorkflowItem(workflow));
                }
            }
            else
            {
                // An id in the list cache with no live instance is treated as stale: the error is
                // logged and the cache entry is force-deleted so lists stop showing it.
                GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(new Exception("Cannot run an unknown workflow (InstanceId " + workflowInstanceId.ToString() + ")"), ErrorCode.WorkflowError);

                _workflowListCache.ForceDelete(workflowInstanceId);
            }

            return workflow;
        }

        #endregion

        #region Active Workflows
        /// <summary>
        /// Return the active workflow for the user.
        /// </summary>
        /// <param name="userUniqueId"></param>
        /// <returns></returns>
        public WorkflowItem GetActiveWorkflowForUser(Guid userUniqueId)
        {
            // Answered from the list cache, not from ActiveWorkflows, so it reflects the cached
            // items of this tenant.
            lock (_workflowListCacheLock)
            {
                return _workflowListCache.GetActiveWorkflowForUser(userUniqueId);
            }
        }

        /// <summary>
        /// Check if there is any running workflow for set of unique id
        /// </summary>
        /// <param name="uniqueIds">list of account unique ids</param>
        /// <returns>returns whether the workflow is running or not</returns>
        public bool IsAnyWorkflowRunningForKeys(List<Guid> uniqueIds)
        {
            // Only master workflows are searched, and each id is matched as a key with no
            // additional keys; the first match returns true and an empty list returns false.
            foreach (var uniqueId in uniqueIds)
            {
                var referenceKey = new KeyIdentifier(uniqueId);
                if (FindExistingInstance(ActiveWorkflows.Values, referenceKey, null) != null)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Workflow Class Private Methods

        #region Get Instance

        /// <summary>
        /// Returns true when a new instance was registered or a spying instance was taken over,
        /// false when an existing instance was recalled or creation was refused; the out instance
        /// is null only when resolution, spying mode of the master or SetMasterWorkflow refused it.
        /// </summary>
        private bool GetInstance(Type workflowType, WorkflowOwner owner, IUserContext userContext, Guid? instanceId, IEnumerable<WorkflowParameter> parameters, IMasterWorkflow master, out IWorkflow instance, WorkflowVisibility wfVisibility = WorkflowVisibility.Self, IWorkflowContextParameter wfContextParam = null)
        {
            if (userContext == null)
            {
                throw new ArgumentNullException("userContext");
            }

            IWorkflow newLocalInstance = _container.Resolve(workflowType, new DependencyOverride<ApplicationNodeParameters>(_nodeParameters)) as IWorkflow;

            // A master in spying mode accepts no new slaves; the caller gets a null instance.
            if (newLocalInstance == null || (master != null && master.IsSpyingMode))
            {
                instance = null;
                return false;
            }

            // Parameters and stash are processed before the lookup, so any key they set takes part
            // in matching an existing instance.
            newLocalInstance.ActiveUserContext = userContext;
            newLocalInstance.ProcessParameters(parameters, master);
            newLocalInstance.ProcessStash();
            bool isCreated;
            // Unlocked first check keeps the common recall path off the creation lock; the same
            // search is repeated inside the lock because another thread may have registered a
            // match in between.
            IWorkflow existingInstance = GetExistingInstance(master, newLocalInstance);
            if (existingInstance == null)
            {
                lock (_instanceCreationLock)
                {
                    existingInstance = GetExistingInstance(master, newLocalInstance);
                    if (existingInstance == null)
                    {
                        newLocalInstance.WorkflowScheduler = WorkflowScheduler;

                        // Workflows that can spawn others get the controller's Create overloads
                        // and Move, so their children are registered and cached through this same
                        // path.
                        var workflowCreator = newLocalInstance as IWorklflowCreator;
                        if (workflowCreator != null)
                        {
                            workflowCreator.CreateWorkflow = Create;
                            workflowCreator.CreateMasterWorkflow = Create;
                            workflowCreator.Move = Move;
                        }

                        // Self leaves IsVisible as the instance sets it. Any other value forces
                        // it: only OverrideTrue makes the instance visible.
                        if (wfVisibility != WorkflowVisibility.Self)
                            newLocalInstance.IsVisible = wfVisibility == WorkflowVisibility.OverrideTrue;

                        if (master != null)
                        {
                            var slaveWorkflow = newLocalInstance as ISlaveWorkflow;
                            // When no context parameter is given, the master supplies one for the
                            // slave's workflow type; a refused attachment leaves the instance
                            // unregistered and returns null.
                            if (slaveWorkflow != null &&
                                !slaveWorkflow.SetMasterWorkflow(master, wfContextParam ?? master.GetWorkflowContextParameter(slaveWorkflow.WorkflowType)))
                            {
                                instance = null;
                                return false;
                            }
                        }

                        // Masters and workflows started from a service get no owner at creation;
                        // other instances take the caller's owner with isInitializing true, so no
                        // owner event is raised.
                        newLocalInstance.Create(userContext, instanceId);

                        if (!(newLocalInstance is IMasterWorkflow) && !StartedFromService(parameters))
                        {
                            UpdateOwner(newLocalInstance, owner, true, userContext);
                        }

                        // Subscription happens before the instance is added to ActiveWorkflows or
                        // a master, using the visibility fixed above.
                        InstanceSubscribe(newLocalInstance);

                        instance = newLocalInstance;
                        isCreated = true;

                        if (master == null)
                        {
                            // The cast holds because a workflow created without a master is
                            // expected to be a master; if the id is already present, TryAdd fails,
                            // nothing is cached, and the instance is still returned.
                            if (ActiveWorkflows.TryAdd(instance.InstanceId, (IMasterWorkflow)instance))
                            {
                                lock (_workflowListCacheLock)
                                {
                                    // For a master workflow list cache is updated upon the creation 
                                    _workflowListCache.Add(GetWorkflowItem(instance), instance.IsVisible);
                                }
                            }
                        }
                        else
                        {
                            var creatingWorkflow = newLocalInstance as ISlaveWorkflow;

                            if (creatingWorkflow != null)
                            {
                                // The slave is attached to the master before it is cached, so
                                // GetWorkflowItem can read the master id for the item.
                                master.AddSlaveWorkflow(creatingWorkflow.InstanceId, creatingWorkflow);

                                lock (_workflowListCacheLock)
                                {
                                    // For a slave workflow list cache is updated upon the slave creation 
                                    // so we do not wait till slave completion to add it to list cache.
                                    _workflowListCache.Add(GetWorkflowItem(instance), instance.IsVisible);
                                }
                            }
                        }
                    }
                    else
                    {
                        instance = existingInstance;
                        isCreated = false;
                    }
                }

            }
            else if (existingInstance != null && existingInstance.IsSpyingMode == true)
            {
                // A normal request takes over a spying instance: spying is switched off and every
                // observer is released and kicked; a spying request leaves the instance as it is.
                if (newLocalInstance.IsSpyingMode == false)
                {
                    existingInstance.IsSpyingMode = false;
                    if (existingInstance.Observers != null && existingInstance.Observers.Any())
                    {
                        // Copied to an array first so removing observers inside the loop does not
                        // change the sequence being enumerated.
                        var kickedObservers = existingInstance.Observers.Select(i => i.UniqueId).ToArray();
                        foreach (var observer in kickedObservers)
                        {
                            ReleaseObserver(observer, existingInstance as IObservableWorkflow);
                            WorkflowKickUserEvent.Raise(this, new WorkflowKickUserArgs(observer));
                        }
                    }
                }
                instance = existingInstance;
                isCreated = true;
            }
            else
            {
                instance = existingInstance;
                isCreated = false;
            }

            return isCreated;
        }

        /// <summary>
        /// Only a parameter with the service name whose value is a boxed true counts; a missing
        /// list, a missing parameter, a false or a non-bool value all give false.
        /// </summary>
        private bool StartedFromService(IEnumerable<WorkflowParameter> parameters)
        {
            if (parameters == null || !parameters.Any())
            {
                return false;
            }

            var startedFromService = parameters.FirstOrDefault(i => i.Name == TransactionWorkflowDefinition.StartedFromServiceParameter);
            if (startedFromService != null)
            {
                var startedFromServiceResult = startedFromService.Value as bool?;
                return startedFromServiceResult != null && startedFromServiceResult.Value;
            }

            return false;
        }

        /// <summary>
        /// Lookup order: without a master, the active masters by key, and for PharmacyDailySummary
        /// also the slaves of every master, returning the owning master; with a master, that
        /// master's slaves, then PharmacyDailySummary masters, then the slaves of every other
        /// master, returning the slave itself.
        /// </summary>
        private IWorkflow GetExistingInstance(IMasterWorkflow master, IWorkflow localInstance)
        {
            IWorkflow existingInstance;
            bool isSearchOtherMasters;

            if (master == null)
            {
                existingInstance = FindExistingInstance(ActiveWorkflows.Values, localInstance.Key, localInstance.AdditionnalKeys);

                // Example: a PharmacyDailySummary request with no master whose key matches a slave
                // of master M returns M, not the slave.
                isSearchOtherMasters = localInstance.WorkflowType == WorkflowType.PharmacyDailySummary;
            }
            else
            {
                isSearchOtherMasters = true;
                existingInstance = FindExistingInstance(master.Slaves.Values, localInstance.Key, localInstance.AdditionnalKeys);
            }

            // Search for cross master workflow
            if (existingInstance == null && isSearchOtherMasters && master != null)
            {
                existingInstance = FindExistingInstance(ActiveWorkflows.Where(i => i.Value.WorkflowType == WorkflowType.PharmacyDailySummary).Select(i => i.Value), localInstance.Key, localInstance.AdditionnalKeys);
            }

            // Search in other master workflows
            if (existingInstance == null && isSearchOtherMasters)
            {
                foreach (var activeWorkflow in ActiveWorkflows.Values)
                {
                    // The given master's own slaves were already searched above, so it is skipped
                    // here.
                    if (master == null || activeWorkflow.InstanceId != master.InstanceId)
                    {
                        existingInstance = FindExistingInstance(activeWorkflow.Slaves.Values, localInstance.Key, localInstance.AdditionnalKeys);
                        if (existingInstance != null)
                        {
                            if (master != null)
                            {
                                break;
                            }

                            existingInstance = activeWorkflow;
                            break;
                        }
                    }
                }
            }

            return existingInstance;
        }

        private IWorkflow FindExistingInstance(IEnumerable<IWorkflow> values, KeyIdentifier key, List<AdditionnalKeyIdentifier> additionnalKeys)
        {
            // The match rule lives in KeyIdentifier.IsExistingInstance, which is given both the
            // candidate's and the request's additional keys; the first match in enumeration order
            // wins.
            return values.FirstOrDefault(w => w.Key.IsExistingInstance(
                w.AdditionnalKeys,
                key,
               additionnalKeys));
        }

        #endregion

        #region Subscribe - Unsubscribe

        /// <summary>
        /// Visible workflows get the full set of client-facing events; every workflow gets the data
        /// contract, custom action and Dsq events, so hidden workflows still drive their master.
        /// Must be paired with InstanceUnsubscribe while IsVisible has the same value.
        /// </summary>
        private void InstanceSubscribe<TWorkflow>(TWorkflow wf)
          where TWorkflow : IWorkflow
        {
            if (wf.IsVisible)
            {
                wf.WorkflowCompletedEvent.Event += OnInstanceCompleted;
                wf.WorkflowMilestoneUpdateEvent.Event += OnInstanceMilestoneUpdate;
                wf.WorkflowRequestDataEvent.Event += OnInstanceRequestData;
                wf.WorkflowFailureEvent.Event += OnInstanceFailure;
                wf.WorkflowStashEvent.Event += OnInstanceStash;
                wf.WorkflowEvent.Event += OnInstanceWorkflowEvent;
                wf.WorkflowTagEvent.Event += OnInstanceTagChanged;
                wf.WorkflowKeyEvent.Event += OnInstanceKeyChanged;
                wf.WorkflowFlagEvent.Event += OnInstanceFlagChanged;
                wf.WorkflowStateEvent.Event += OnInstanceStateChanged;
            }
            wf.MasterWorkflowDataContractChangedEvent.Event += OnInstanceMasterDataContractChanged;
            wf.MasterWorkflowHandleCustomActionEvent.Event += OnHandleCustomAction;
            wf.AllMasterWorkflowDataContractChangedEvent.Event += OnAllInstanceMasterDataContractChanged;
            wf.WorkflowDsqEvent.Event += OnInstanceDsqEvent;

            // Slave completion is forwarded only for visible masters, while notification add and
            // remove are wired for every master.
            var masterWf = wf as IMasterWorkflow;
            if (masterWf != null)
            {
                if (wf.IsVisible)
                    masterWf.WorkflowSlaveCompletedEvent.Event += OnSlaveWorkflowCompleted;
                masterWf.NotificationAddedEvent.Event += OnWorkflowNotificationAdded;
                masterWf.NotificationRemovedEvent.Event += OnWorkflowNotificationRemoved;
            }

            var workflowCreator = wf as IWorklflowCreator;
            if (workflowCreator != null)
            {
                workflowCreator.WorkflowCreatedEvent.Event += OnInstanceWorkflowCreated;
            }
        }

        /// <summary>
        /// Mirrors InstanceSubscribe handler for handler; called with a different IsVisible it
        /// would leave handlers attached or remove ones never added.
        /// </summary>
        private void InstanceUnsubscribe<TWorkflow>(TWorkflow wf)
          where TWorkflow : IWorkflow
        {
            if (wf.IsVisible)
            {
                wf.WorkflowCompletedEvent.Event -= OnInstanceCompleted;
                wf.WorkflowRequestDataEvent.Event -= OnInstanceRequestData;
                wf.WorkflowFailureEvent.Event -= OnInstanceFailure;
                wf.WorkflowStashEvent.Event -= OnInstanceStash;
                wf.WorkflowMilestoneUpdateEvent.Event -= OnInstanceMilestoneUpdate;
                wf.WorkflowEvent.Event -= OnInstanceWorkflowEvent;
                wf.WorkflowTagEvent.Event -= OnInstanceTagChanged;
                wf.WorkflowKeyEvent.Event -= OnInstanceKeyChanged;
                wf.WorkflowFlagEvent.Event -= OnInstanceFlagChanged;
                wf.WorkflowStateEvent.Event -= OnInstanceStateChanged;
            }
            wf.MasterWorkflowDataContractChangedEvent.Event -= OnInstanceMasterDataContractChanged;
            wf.MasterWorkflowHandleCustomActionEvent.Event -= OnHandleCustomAction;
            wf.AllMasterWorkflowDataContractChangedEvent.Event -= OnAllInstanceMasterDataContractChanged;
            wf.WorkflowDsqEvent.Event -= OnInstanceDsqEvent;

            var masterWf = wf as IMasterWorkflow;
            if (masterWf != null)
            {
                if (wf.IsVisible)
                    masterWf.WorkflowSlaveCompletedEvent.Event -= OnSlaveWorkflowCompleted;
                masterWf.NotificationAddedEvent.Event -= OnWorkflowNotificationAdded;
                masterWf.NotificationRemovedEvent.Event -= OnWorkflowNotificationRemoved;
            }

            var workflowCreator = wf as IWorklflowCreator;
            if (workflowCreator != null)
            {
                workflowCreator.WorkflowCreatedEvent.Event -= OnInstanceWorkflowCreated;
            }

        }

        #endregion

        #region Instance Event Handlers

        private void OnInstanceWorkflowCreated(object sender, WorkflowArgs workflowArgs)
        {
            this.WorkflowCreatedEvent.Raise(sender, workflowArgs);
        }

        /// <summary>
        /// Notifications from every master are copied into the controller pool with no batch id.
        /// </summary>
        private void OnWorkflowNotificationAdded(object sender, WorkflowNotificationAddedEventArgs e)
        {
            if (NotificationPool != null)
            {
                NotificationPool.AddNotification(e.Notification, null);
            }
        }

        /// <summary>
        /// Removal is forwarded with the batch id and progress flag so the pool can treat a batch
        /// as one unit.
        /// </summary>
        private void OnWorkflowNotificationRemoved(object sender, WorkflowNotificationRemovedEventArgs e)
        {
            if (NotificationPool != null)
            {
                NotificationPool.ManageNotification(e.NotificationId, batchUniqueId: e.BatchUniqueId, batchInProgress: e.BatchInProgress);
            }
        }

        /// <summary>
        /// Raised before the cache delete, so listeners still find the slave's item in the list
        /// cache while handling the event.
        /// </summary>
        private void OnSlaveWorkflowCompleted(object sender, WorkflowSlaveEventArgs workflowEventArgs)
        {
            this.WorkflowSlaveCompletedEvent.Raise(sender, workflowEventArgs);

            lock (_workflowListCacheLock)
            {
                _workflowListCache.Delete(GetWorkflowItem(workflowEventArgs.Workflow), isVisible: workflowEventArgs.Workflow.IsVisible);
            }
        }

        private void OnInstanceCompleted(object sender, WorkflowCompleteEventArgs workflowCompleteEventArgs)
        {
            // Handlers are detached before dispatch so a completed instance raises nothing more
            // through this controller.
            InstanceUnsubscribe(workflowCompleteEventArgs.Workflow);
            var slaveWorkflow = workflowCompleteEventArgs.Workflow as ISlaveWorkflow;
            if (slaveWorkflow != null)
            {
                OnSlaveInstanceCompleted(workflowCompleteEventArgs, slaveWorkflow);
            }
            else
            {
                // Any workflow that is not a slave goes here, and WorkflowCompletedEvent is raised
                // for it even if it is not a master.
                OnMasterInstanceCompleted(sender, workflowCompleteEventArgs);
            }
        }

        private void OnMasterInstanceCompleted(object sender, WorkflowCompleteEventArgs workflowCompleteEventArgs)
        {
            var masterWorkflow = workflowCompleteEventArgs.Workflow as IMasterWorkflow;
            if (masterWorkflow != null)
            {
                IMasterWorkflow dummy;
                // Removing the master from ActiveWorkflows also drops its slaves from every id
                // lookup, since FindWorkflow reaches slaves only through active masters.
                ActiveWorkflows.TryRemove(masterWorkflow.InstanceId, out dummy);

                lock (_workflowListCacheLock)
                {
                    _workflowListCache.Delete(GetWorkflowItem(masterWorkflow), isVisible: masterWorkflow.IsVisible);
                }
            }

            WorkflowCompletedEvent.Raise(sender, workflowCompleteEventArgs);
        }

        /// <summary>
        /// Slave completion is not raised by the controller directly; the master processes it and,
        /// if it raises WorkflowSlaveCompletedEvent, OnSlaveWorkflowCompleted forwards it and
        /// deletes the cache item. A master already gone from ActiveWorkflows is skipped.
        /// </summary>
        private void OnSlaveInstanceCompleted(WorkflowCompleteEventArgs workflowCompleteEventArgs, ISlaveWorkflow slaveWorkflow)
        {
            IMasterWorkflow masterWorkflow;
            if (slaveWorkflow.MasterWorkflow != null
                && ActiveWorkflows.TryGetValue(slaveWorkflow.MasterWorkflow.InstanceId, out masterWorkflow))
            {
                masterWorkflow.ProcessSlaveWorkflowComplete(new WorkflowSlaveEventArgs(masterWorkflow, slaveWorkflow, workflowCompleteEventArgs.OutputParameters));
            }
        }

        /// <summary>
        /// Milestone, tag, key, flag and state handlers all raise the controller event first and
        /// then refresh the item in the list cache.
        /// </summary>
        private void OnInstanceMilestoneUpdate(object sender, WorkflowMilestoneUpdateEventArgs workflowMilestoneUpdateEventArgs)
        {
            WorkflowMilestoneUpdateEvent.Raise(sender, workflowMilestoneUpdateEventArgs);
            lock (_workflowListCacheLock)
            {
                _workflowListCache.Update(GetWorkflowItem(workflowMilestoneUpdateEventArgs.Workflow));
            }
        }

        private void OnInstanceStash(object sender, WorkflowArgs workflowArgs)
        {
            WorkflowStashEvent.Raise(sender, workflowArgs);
        }

        private void OnInstanceFailure(object sender, WorkflowArgs workflowArgs)
        {
            WorkflowFailureEvent.Raise(sender, workflowArgs);
        }

        private void OnInstanceRequestData(object sender, WorkflowRequestDataArgs workflowRequestDataArgs)
        {
            WorkflowRequestDataEvent.Raise(sender, workflowRequestDataArgs);
        }

        private void OnInstanceTagChanged(object sender, WorkflowArgs workflowArgs)
        {
            WorkflowTagEvent.Raise(sender, workflowArgs);
            lock (_workflowListCacheLock)
            {
                _workflowListCache.Update(GetWorkflowItem(workflowArgs.Workflow), true);
            }
        }

        private void OnInstanceKeyChanged(object sender, WorkflowArgs workflowArgs)
        {
            WorkflowKeyEvent.Raise(sender, workflowArgs);
            lock (_workflowListCacheLock)
            {
                _workflowListCache.Update(GetWorkflowItem(workflowArgs.Workflow), true);
            }
        }

        private void OnInstanceFlagChanged(object sender, WorkflowArgs workflowArgs)
        {
            WorkflowFlagEvent.Raise(sender, workflowArgs);
            lock (_workflowListCacheLock)
            {
                _workflowListCache.Update(GetWorkflowItem(workflowArgs.Workflow), true);
            }
        }

        /// <summary>
        /// With no master id: all active masters' pools when RetrieveAllWorkflow is set, otherwise
        /// the controller pool, otherwise an empty list. With a master id that is not an active
        /// master, including a slave's id, the result is an empty list.
        /// </summary>
        public List<WorkflowNotification> GetNotifications(WorkflowGetNotifications getNotificationsInfo)
        {
            if (getNotificationsInfo.MasterWorkflowInstanceId == Guid.Empty)
            {
                if (getNotificationsInfo.RetrieveAllWorkflow)
                {
                    return ActiveWorkflows.SelectMany(i => i.Value.NotificationPool.GetNotifications(getNotificationsInfo)).ToList();
                }
                else if (NotificationPool != null)
                {
                    return NotificationPool.GetNotifications(getNotificationsInfo);
                }
                else
                {
                    return new List<WorkflowNotification>();
                }
            }

            IMasterWorkflow masterWorkflow;
            ActiveWorkflows.TryGetValue(getNotificationsInfo.MasterWorkflowInstanceId, out masterWorkflow);
            if (masterWorkflow == null)
            {
                return new List<WorkflowNotification>();
            }

            return masterWorkflow.NotificationPool.GetNotifications(getNotificationsInfo);
        }

        private void OnInstanceStateChanged(object sender, WorkflowArgs workflowArgs)
        {
            WorkflowStateEvent.Raise(sender, workflowArgs);
            lock (_workflowListCacheLock)
            {
                _workflowListCache.Update(GetWorkflowItem(workflowArgs.Workflow), true);
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Workflow count

        /// <summary>
        /// Return the number of active workflows
        /// </summary>
        /// <returns>Return the count</returns>
        public int GetWorkflowCount()
        {
            // Filters each master and slave through WorkflowHelper.IsIncludedInCount, so hidden or
            // excluded types do not count, unlike GetAllWorkflowCount.
            int masterCount = ActiveWorkflows.Count(workflow => IsWorkflowIncludedInCount(workflow.Value));
            int slaveCount = ActiveWorkflows.Values.Sum(workflow => workflow.Slaves.Count(slave => IsWorkflowIncludedInCount(slave.Value)));

            return masterCount + slaveCount;
        }

        /// <summary>
        /// Return the number of active workflows
        /// </summary>
        /// <returns>Return the count</returns>
        public int GetAllWorkflowCount()
        {
            // Example: two masters with three and zero slaves gives 2 + 3 = 5, whatever their
            // visibility or type.
            int masterCount = ActiveWorkflows.Count;
            int slaveCount = ActiveWorkflows.Values.Sum(workflow => workflow.Slaves.Count);

            return masterCount + slaveCount;
        }

        private static bool IsWorkflowIncludedInCount(IWorkflow workflow)
        {
            return WorkflowHelper.IsIncludedInCount(workflow.IsVisible, workflow.WorkflowType);
        }
        #endregion

        #region Get Workflow List

        /// <summary>
        /// Return the active workflows
        /// </summary>
        /// <param name="includeNotVisibleWorkflow"></param>
        /// <returns></returns>
        public List<WorkflowItem> GetWorkflowItems(bool includeNotVisibleWorkflow)
        {
            // includeNotVisibleWorkflow is passed to the cache, which keeps items by the
            // visibility given when they were added.
            lock (_workflowListCacheLock)
            {
                return _workflowListCache.GetList(includeNotVisibleWorkflow);
            }
        }
        #endregion

        /// <summary>
        /// Unknown instance ids are ignored without an error.
        /// </summary>
        public void SetData(WorkflowSubmitDataContract submitDataContract, IUserContext userContext)
        {
            IWorkflow workflow = FindWorkflow(submitDataContract.InstanceId);
            if (workflow != null)
            {
                workflow.SetData(submitDataContract, userContext);
            }
        }

        /// <summary>
        /// Leaving releases whatever the user observes and clears ownership of the first workflow
        /// the user owns, masters searched before slaves.
        /// </summary>
        public void Exit(IUserContext userContext)
        {
            SetObserver(Guid.Empty, userContext);
            SetOwner(Guid.Empty, OwnerHelper.GetOwner(userContext), null);
        }

        private IObservableWorkflow FindObservableWorkflow(WorkflowOwner owner)
        {
            // Only masters are searched, and the first master listing the owner as an observer is
            // returned.
            return ActiveWorkflows.Values.FirstOrDefault(wf => wf is IObservableWorkflow && ((IObservableWorkflow)wf).GetObservers() != null && ((IObservableWorkflow)wf).GetObservers().Any(wo => wo.UniqueId.Equals(owner.UniqueId))) as IObservableWorkflow;
        }

        /// <summary>
        /// Direct lookup for masters, then a scan of every master's slaves; workflows nested below
        /// slaves are not reached.
        /// </summary>
        public IWorkflow FindWorkflow(Guid instanceId)
        {
            IMasterWorkflow masterWorkflow;
            if (ActiveWorkflows.TryGetValue(instanceId, out masterWorkflow))
            {
                return masterWorkflow;
            }

            foreach (var item in ActiveWorkflows.Values)
            {
                ISlaveWorkflow slaveWorkflow;
                if (item.Slaves.TryGetValue(instanceId, out slaveWorkflow))
                {
                    return slaveWorkflow;
                }
            }

            return null;
        }

        /// <summary>
        /// Like FindWorkflow by id but matched on owner UniqueId, masters first, then slaves in
        /// master order.
        /// </summary>
        private IWorkflow FindWorkflow(WorkflowOwner owner)
        {
            IWorkflow ownedWorkflow = ActiveWorkflows.Values.Where(master => master.Owner != null && master.Owner.UniqueId.Equals(owner.UniqueId)).FirstOrDefault();
            if (ownedWorkflow == null)
            {
                ownedWorkflow = ActiveWorkflows.Values.SelectMany(master => master.Slaves.Values, (master, slave) => new { master, slave })
                    .Where(c => c.slave.Owner != null && c.slave.Owner.UniqueId.Equals(owner.UniqueId))
                    .Select(c => c.slave)
                    .FirstOrDefault();
            }

            return ownedWorkflow;
        }

        /// <summary>
        /// Returns false for an unknown id and also force-deletes its list cache entry, so stale
        /// items disappear.
        /// </summary>
        public bool Kill(Guid instanceId)
        {
            var workflow = FindWorkflow(instanceId);
            if (workflow != null)
            {
                InternalKill(workflow);
                return true;
            }

            lock (_workflowListCacheLock)
            {
                _workflowListCache.ForceDelete(instanceId);
            }

            return false;
        }

        /// <summary>
        /// Slaves are killed before their master; each Kill is left to the workflow, so completion
        /// handling, cache removal included, comes through its events.
        /// </summary>
        public void InternalKill(IWorkflow workflow)
        {
            if (workflow != null)
            {
                var masterWf = workflow as IMasterWorkflow;
                if (masterWf != null)
                {
                    foreach (var slave in masterWf.Slaves.Values)
                    {
                        slave.Kill();
                    }
                }

                workflow.Kill();
            }
        }

        public bool Cancel(Guid instanceId, Guid callerIdentity)
        {
            IWorkflow workflow = FindWorkflow(instanceId);

            // A workflow must carry CanCancelWorkflow, and an observable workflow must also accept
            // the caller; otherwise nothing is cancelled and false is returned.
            if (workflow != null && workflow.Flag.HasFlag(WorkflowFlag.CanCancelWorkflow))
            {
                var observableWorkflow = workflow as IObservableWorkflow;
                if (observableWorkflow == null || observableWorkflow.CanCancel(callerIdentity))
                {
                    workflow.Cancel();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the version of the stored entry, or null when the workflow is unknown or refuses
        /// the stash.
        /// </summary>
        public StashVersion Stash(Guid instanceId, string requestName, object data)
        {
            IWorkflow workflow = FindWorkflow(instanceId);
            if (workflow != null)
            {
                var workflowStash = workflow.TryAddStash(requestName, data);

                if (workflowStash == null)
                {
                    return null;
                }

                return workflowStash.Version;
            }

            return null;
        }

        public StashVersion StashAll(Guid instanceId, Dictionary<string, object> requests)
        {
            IWorkflow workflow = FindWorkflow(instanceId);

            if (workflow == null)
            {
                return null;
            }

            // The workflow decides the returned version; an unknown instance gives null.
            return workflow.TryStashAll(requests);
        }

        public object RetrieveStash(Guid instanceId, string requestName)
        {
            IWorkflow workflow = FindWorkflow(instanceId);

            if (workflow != null)
            {
                return workflow.TryGetStash(requestName);
            }

            return null;
        }

        public WorkflowDataCollectionDataContract RetrieveAllStash(WorkflowInstanceDataContract<StashVersion> instance)
        {
            IWorkflow workflow = FindWorkflow(instance.InstanceId);

            if (workflow != null)
            {
                // The caller's version goes in by reference, so the returned Version is whatever
                // TryGetAllStash leaves there; a null item set is kept null.
                var stashVersion = instance.Data;
                var items = workflow.TryGetAllStash(ref stashVersion);
                return new WorkflowDataCollectionDataContract
                    {
                        InstanceId = instance.InstanceId,
                        Items = items == null ? null :
                        items.Cast<WorkflowDataDataContract>().ToArray(),
                        Version = stashVersion
                    };
            }

            return null;
        }

        /// <summary>
        /// Unlike RetrieveAllStash, no version is exchanged and the context items are not checked
        /// for null.
        /// </summary>
        public WorkflowDataCollectionDataContract RetrieveAllContext(WorkflowInstanceDataContract instance)
        {
            IWorkflow workflow = FindWorkflow(instance.InstanceId);

            if (workflow != null)
            {
                return new WorkflowDataCollectionDataContract
                {
                    InstanceId = instance.InstanceId,
                    Items = workflow.TryGetAllContext().Cast<WorkflowDataDataContract>().ToArray()
                };
            }

            return null;
        }

        /// <summary>
        /// Masters and slaves without a master get Guid.Empty as MasterInstanceId; clients tell
        /// slaves from masters by that field.
        /// </summary>
        private static void AssignWorkflowIdentifier(IWorkflow wf, WorkflowIdentifier workflowItem)
        {
            var slaveWorkflow = wf as ISlaveWorkflow;

            workflowItem.InstanceId = wf.InstanceId;
            workflowItem.MasterInstanceId = slaveWorkflow == null || slaveWorkflow.MasterWorkflow == null ? Guid.Empty : slaveWorkflow.MasterWorkflow.InstanceId;
        }

        public static WorkflowIdentifier GetWorkflowIdentifier(IWorkflow wf)
        {
            var workflowIdentifier = new WorkflowIdentifier();

            AssignWorkflowIdentifier(wf, workflowIdentifier);

            return workflowIdentifier;
        }

        /// <summary>
        /// Builds a detached snapshot for the list cache; Notifications always starts empty and the
        /// host is taken from WorkflowServerContext at call time.
        /// </summary>
        public static WorkflowItem GetWorkflowItem(IWorkflow wf)
        {
            var workflowItem = new WorkflowItem
            {
                Type = wf.WorkflowType,
                State = wf.State,
                Milestones = wf.GetMilestones().ToArray(),
                Notifications = new List<WorkflowNotification>(),
                Owner = wf.Owner,
                Flag = wf.Flag,
                Key = wf.Key,
                AdditionnalKeys = wf.AdditionnalKeys,
                Tags = wf.Tags,
                Observers = wf.Observers,
                IsAutomatic = wf.IsAutomatic,
                RequestedActionWorkflowType = wf.RequestedActionWorkflowType,
                CreationDate = wf.CreationDate,
                IsSpyingMode = wf.IsSpyingMode
            };
            workflowItem.WorkflowServerHost = WorkflowServerContext.WorkflowServer;

            AssignWorkflowIdentifier(wf, workflowItem);

            return workflowItem;
        }

        #region Observers/Owner

        /// <summary>
        /// Set the workflow owner
        /// </summary>
        /// <param name="instanceId">The instance id where to set the owner, Guid.Empty to target all workflows owned by the user.</param>
        /// <param name="owner"></param>
        /// <param name="userContext">The user context requesting the change.</param>
        public void SetOwner(Guid instanceId, WorkflowOwner owner, IUserContext userContext)
        {
            // A found instance gets the new owner unless it is observable; observable workflows
            // are changed through observers only.
            IWorkflow wf = FindWorkflow(instanceId);

            if (wf != null)
            {
                if (!(wf is IObservableWorkflow))
                {
                    UpdateOwner(wf, owner, false, userContext);
                }
            }
            else
            {
                // When no instance matches, the call instead clears the owner of the first
                // non-observable workflow this owner holds.
                wf = FindWorkflow(owner);
                if (wf != null && !(wf is IObservableWorkflow))
                {
                    UpdateOwner(wf, null, false, null);
                }
            }
        }

        /// <param name="instanceId">The instance id where to set the observer, Guid.Empty to target the workflow owned by the user.</param>
        /// <param name="userContext">The user context requesting the change.</param>
        public void SetObserver(Guid instanceId, IUserContext userContext)
        {
            // A user observes at most one master at a time: the current one is released before the
            // new one is joined, and Guid.Empty only releases.
            ReleaseObserver(userContext);

            IObservableWorkflow context = instanceId.Equals(Guid.Empty) ? null : FindWorkflow(instanceId) as IObservableWorkflow;
            SetObserver(context, userContext);
        }

        private void SetObserver(IObservableWorkflow context, IUserContext userContext)
        {
            if (context == null)
            {
                return;
            }

            // The observer is added, the owners-observers event is raised and the cache item
            // refreshed, in that order.
            context.AddObserver(userContext);

            WorkflowOwnerObserversEvent.Raise(this, new WorkflowArgs(context as IWorkflow));

            var workflow = context as IWorkflow;
            if (workflow != null)
            {
                lock (_workflowListCacheLock)
                {
                    _workflowListCache.Update(GetWorkflowItem(workflow), true);
                }
            }
        }

        public List<WorkflowOwner> GetWorkflowObservers(Guid instanceId)
        {
            var wf = FindWorkflow(instanceId) as IObservableWorkflow;
            if (wf == null)
            {
                // Null means the workflow is unknown or not observable, as opposed to an empty
                // observer list.
                return null; ;
            }

            return wf.GetObservers();
        }

        /// <summary>
        /// A workflow that already has a different owner cannot be given to another user; setting
        /// the same owner only re-raises the event, and a null owner always clears without that
        /// check.
        /// </summary>
        private void UpdateOwner(IWorkflow wf, WorkflowOwner owner, bool isInitializing, IUserContext userContext)
        {
            if (owner != null && wf.Owner != null)
            {
                if (wf.Owner.UniqueId == owner.UniqueId)
                {
                    if (!isInitializing)
                    {
                        WorkflowOwnerObserversEvent.Raise(this, new WorkflowArgs(wf));
                    }
                    return;
                }

                // Slaves are keyed by instance id, so this finds the master holding the workflow
                // as a slave; for a master it is null. The exception carries it so callers can
                // tell which master holds it.
                var masterWorkflowOwner = ActiveWorkflows.Values.FirstOrDefault(masterWf => masterWf.Slaves.Any(slaveWf => slaveWf.Key == wf.InstanceId));

                throw new WorkflowOwnerException(wf, owner.Username, "Cannot steal ownership.", masterWorkflowOwner);
            }

            wf.SetOwnerAndContext(owner, userContext);

            lock (_workflowListCacheLock)
            {
                _workflowListCache.Update(GetWorkflowItem(wf), true);
            }

            if (!isInitializing)
            {
                WorkflowOwnerObserversEvent.Raise(this, new WorkflowArgs(wf));
            }

            // Runs after the new owner is set, so the instance just assigned is excluded by its
            // id.
            CleanupPreviousOwner(wf, owner);
        }

        /// <summary>
        /// Keeps a user on one owned master: another master owned by the same user is cleared
        /// first; only when there is none, and the owner does not keep ownership, is the first such
        /// slave under each master cleared.
        /// </summary>
        private void CleanupPreviousOwner(IWorkflow wf, WorkflowOwner owner)
        {
            if (owner != null)
            {
                var previouslyOwnedMasterWf = ActiveWorkflows.Values.FirstOrDefault(m => m.Owner != null && m.Owner.UniqueId == owner.UniqueId && m.InstanceId != wf.InstanceId);

                if (previouslyOwnedMasterWf != null)
                {
                    previouslyOwnedMasterWf.SetOwnerAndContext(null, null);

                    WorkflowOwnerObserversEvent.Raise(this, new WorkflowArgs(previouslyOwnedMasterWf));
                    lock (_workflowListCacheLock)
                    {
                        _workflowListCache.Update(GetWorkflowItem(previouslyOwnedMasterWf), true);
                    }
                }
                else if (!owner.KeepOwnership)
                {
                    // FirstOrDefault per master: at most one slave per master is cleared in one
                    // call.
                    var masterWorkflowToCleanOwnerFunc = new Func<IMasterWorkflow, ISlaveWorkflow>(master => master.Slaves.Values
                        .FirstOrDefault(s => s.Owner != null && s.Owner.UniqueId == owner.UniqueId && s.InstanceId != wf.InstanceId));

                    var previouslyOwnedSlaveWfs = ActiveWorkflows.Values.Select(masterWorkflowToCleanOwnerFunc).Where(previouslyOwnedSlaveWf => previouslyOwnedSlaveWf != null);
                    foreach (var slaveWf in previouslyOwnedSlaveWfs)
                    {
                        slaveWf.SetOwnerAndContext(null, null);

                        WorkflowOwnerObserversEvent.Raise(this, new WorkflowArgs(slaveWf));
                        lock (_workflowListCacheLock)
                        {
                            _workflowListCache.Update(GetWorkflowItem(slaveWf), true);
                        }
                    }
                }
            }
        }

        public List<string> GetActiveRequests(Guid instanceId)
        {
            List<string> requests = null;
            var wf = FindWorkflow(instanceId);

            if (wf != null)
            {
                // Returns null for an unknown instance, as opposed to an empty list from the
                // workflow.
                requests = wf.GetActiveRequests();
            }
            return requests;
        }

        #endregion

        #region Notifications
        /// <summary>
        /// The custom action runs only for single, included requests; batch calls carry
        /// batchUniqueId and have their custom actions run once by ManageBatchNotifications.
        /// </summary>
        public void ManageNotification(WorkflowManageNotificationRequest manageNotificationRequest, IUserContext userContext, Guid? batchUniqueId = null, bool batchInProgress = false)
        {
            IWorkflow workflow = FindWorkflow(manageNotificationRequest.WorkflowInstanceId);
            if (workflow != null)
            {
                var customActionRequest = manageNotificationRequest as IWorkflowManageNotificationCustomActionRequest;
                if (customActionRequest != null && !batchUniqueId.HasValue && customActionRequest.IsIncluded)
                {
                    // Professional service workflows produce ProfessionalService claim items, all
                    // others Workflow items; the result goes to the owning master through
                    // OnHandleCustomAction.
                    var clainGroupItemType = workflow.WorkflowType.IsProfessionalServiceWorkflow()
                                           ? ClaimGroupItemType.ProfessionalService
                                           : ClaimGroupItemType.Workflow;
                    var clainGroupItem = customActionRequest.CustomAction(clainGroupItemType: clainGroupItemType);
                    if (clainGroupItem != null)
                    {
                        this.OnHandleCustomAction(this, new MasterWorkflowHandleCustomActionEventArgs(workflow, clainGroupItem));
                    }
                }

                // The response is cast to WorkflowNotificationResponse and always handed to the
                // workflow, whether or not a custom action ran.
                workflow.ManageNotification((WorkflowNotificationResponse)manageNotificationRequest.DataContract, userContext, batchUniqueId, batchInProgress);
            }
        }

        /// <summary>
        /// All requests share one new batch id; the custom actions run first as one group, then
        /// each request is managed with its flag showing whether more follow.
        /// </summary>
        public void ManageBatchNotifications(List<WorkflowManageNotificationRequest> manageNotificationRequests, IUserContext userContext)
        {
            if (!manageNotificationRequests.Any())
                return;

            var batchUniqueId = Guid.NewGuid();

            var pendingWorkflowInstanceIds = new List<Guid>();

            // The grouped custom action path runs only when every request is an included
            // custom-action request; a single other request skips it for the whole batch.
            if (manageNotificationRequests.TrueForAll(m => (m as IWorkflowManageNotificationCustomActionRequest) != null && ((m as IWorkflowManageNotificationCustomActionRequest)).IsIncluded == true))
            {
                var customActionResult = new List<ClaimGroupItem>();
                foreach (var manageRequest in manageNotificationRequests)
                {
                    var workflow = FindWorkflow(manageRequest.WorkflowInstanceId);
                    var clainGroupItemType = workflow != null && workflow.WorkflowType.IsProfessionalServiceWorkflow()
                                           ? ClaimGroupItemType.ProfessionalService
                                           : ClaimGroupItemType.Workflow;
                    customActionResult.Add(((IWorkflowManageNotificationCustomActionRequest)manageRequest).CustomAction(batchUniqueId, clainGroupItemType));
                }

                // When Workflow and ProfessionalService items are mixed, the professional service
                // instances are held back and their notifications are not managed in this batch;
                // with only one kind nothing is held back.
                if (customActionResult.Any(i => i.ItemType == ClaimGroupItemType.Workflow))
                {
                    if (customActionResult.Any(i => i.ItemType == ClaimGroupItemType.ProfessionalService))
                    {
                        pendingWorkflowInstanceIds.AddRange(customActionResult.Where(i => i.ItemType == ClaimGroupItemType.ProfessionalService)
                                                                              .Select(i => i.WorkflowInstanceId));
                    }
                }

                // One call carries every result, routed through the workflow of the first request
                // to its master.
                OnHandleCustomAction(this, new MasterWorkflowHandleCustomActionEventArgs(FindWorkflow(manageNotificationRequests.First().WorkflowInstanceId), customActionResult));
            }
            
            if (pendingWorkflowInstanceIds.Any())
            {
                manageNotificationRequests = manageNotificationRequests.Where(mnr => !pendingWorkflowInstanceIds.Contains(mnr.WorkflowInstanceId)).ToList();
            }

            // Example: three requests make two calls with batchInProgress true and a final call
            // with false, which marks the end of the batch.
            foreach (var manageNotificationRequest in manageNotificationRequests.Take(manageNotificationRequests.Count - 1))
            {
                this.ManageNotification(manageNotificationRequest, userContext, batchUniqueId, true);
            }
            this.ManageNotification(manageNotificationRequests.Last(), userContext, batchUniqueId, false);
        }

        #endregion

        #region Workflow Instance Event Handlers

        private void OnInstanceWorkflowEvent(object sender, WorkflowBaseEventArgs workflowBaseEventArgs)
        {
            this.WorkflowEvent.Raise(sender, workflowBaseEventArgs);
        }

        private void OnInstanceDsqEvent(object sender, WorkflowBaseEventArgs workflowBaseEventArgs)
        {
            this.WorkflowDsqEvent.Raise(sender, workflowBaseEventArgs);
        }

        /// <summary>
        /// A master handles its own change; a slave's change goes to its master; anything else is
        /// dropped.
        /// </summary>
        private void OnInstanceMasterDataContractChanged(object sender, MasterWorkflowDataContractChangedEventArgs eventArgs)
        {
            var masterWorkflow = eventArgs.Workflow as IMasterWorkflow;
            if (masterWorkflow == null)
            {
                var slaveWorkflow = eventArgs.Workflow as ISlaveWorkflow;
                if (slaveWorkflow != null)
                {
                    masterWorkflow = slaveWorkflow.MasterWorkflow;
                }
            }

            if (masterWorkflow != null)
            {
                masterWorkflow.HandleWorkingDataContractChanged(eventArgs.ChangeType, eventArgs.ChangedData);
            }
        }

        /// <summary>
        /// Broadcast to the active masters of type PharmacySummary; slaves and other types are
        /// skipped.
        /// </summary>
        private void OnAllInstanceMasterDataContractChanged(object sender, AllMasterWorkflowDataContractChangedEventArgs eventArgs)
        {
            foreach (var wf in ActiveWorkflows)
            {
                // Update only workflow with the correct workflow type
                if (wf.Value.WorkflowType == WorkflowType.PharmacySummary)
                    wf.Value.HandleWorkingDataContractChanged(eventArgs.ChangeType, eventArgs.ChangedData);
            }
        }

        /// <summary>
        /// Routed like data contract changes: to the workflow itself when it is a master, otherwise
        /// to its slave's master.
        /// </summary>
        private void OnHandleCustomAction(object sender, MasterWorkflowHandleCustomActionEventArgs eventArgs)
        {
            var masterWorkflow = eventArgs.Workflow as IMasterWorkflow;
            if (masterWorkflow == null)
            {
                var slaveWorkflow = eventArgs.Workflow as ISlaveWorkflow;
                if (slaveWorkflow != null)
                {
                    masterWorkflow = slaveWorkflow.MasterWorkflow;
                }
            }

            if (masterWorkflow != null)
            {
                masterWorkflow.HandleCustomActionChanged(eventArgs.Data);
            }
        }
        
        #endregion

        #region Observers/Owner services
        /// <summary>
        /// Finds the first master the user observes, so a user observing no master makes this a
        /// no-op.
        /// </summary>
        public void ReleaseObserver(IUserContext userContext)
        {
            var owner = OwnerHelper.GetOwner(userContext);
            IObservableWorkflow ctxt = FindObservableWorkflow(owner);

            if (ctxt == null)
            {
                return;
            }

            ReleaseObserver(userContext, ctxt);
        }

        public void ReleaseObserver(Guid instanceId, IUserContext userContext)
        {
            IObservableWorkflow ctxt = instanceId.Equals(Guid.Empty) ? null : FindWorkflow(instanceId) as IObservableWorkflow;
            if (ctxt == null)
            {
                return;
            }
            ReleaseObserver(userContext, ctxt);
        }

        /// <summary>
        /// Only acts when the user is listed as an observer; when the last observer leaves a spying
        /// workflow, that workflow is cancelled with the user's id as caller, which still passes
        /// through Cancel's flag check.
        /// </summary>
        private void ReleaseObserver(IUserContext userContext, IObservableWorkflow observableWorkflow)
        {
            if (observableWorkflow == null)
            {
                return;
            }

            var workflowItem = observableWorkflow as IWorkflow;
            if (workflowItem.Observers != null && workflowItem.Observers.Count > 0 && workflowItem.Observers.Any(wfo => wfo.UniqueId == userContext.UserUid))
            {
                observableWorkflow.RemoveObserver(userContext);
                WorkflowOwnerObserversEvent.Raise(this, new WorkflowArgs(observableWorkflow as IWorkflow));

                var wf = observableWorkflow as IWorkflow;
                if (wf != null)
                {
                    lock (_workflowListCacheLock)
                    {
                        _workflowListCache.Update(GetWorkflowItem(wf), true);
                    }
                }

                if (workflowItem.Observers.Count == 0
                    && wf != null
                    && wf.IsSpyingMode == true)
                {
                    Cancel(wf.InstanceId, userContext.UserUid);
                }
            }
        }

        /// <summary>
        /// Removes the user without checking membership and never cancels a spying workflow, unlike
        /// the IUserContext overload.
        /// </summary>
        private void ReleaseObserver(Guid userUniqueId, IObservableWorkflow observableWorkflow)
        {
            if (observableWorkflow == null)
            {
                return;
            }

            observableWorkflow.RemoveObserver(userUniqueId);
            WorkflowOwnerObserversEvent.Raise(this, new WorkflowArgs(observableWorkflow as IWorkflow));

            var wf = observableWorkflow as IWorkflow;
            if (wf != null)
            {
                lock (_workflowListCacheLock)
                {
                    _workflowListCache.Update(GetWorkflowItem(wf), true);
                }
            }
        }

        public void ReleaseObserver(Guid instanceId, Guid userUniqueId)
        {
            IObservableWorkflow wkflObs = instanceId.Equals(Guid.Empty) ? null : FindWorkflow(instanceId) as IObservableWorkflow;
            if (wkflObs == null)
            {
                return;
            }
            ReleaseObserver(userUniqueId, wkflObs);
        }

        /// <summary>
        /// Ownership is cleared only when the caller is the current owner; a null owner skips the
        /// steal check and CleanupPreviousOwner.
        /// </summary>
        public void ReleaseOwner(Guid instanceId, IUserContext currentUserContext)
        {
            IWorkflow ctxt = instanceId.Equals(Guid.Empty) ? null : FindWorkflow(instanceId);
            if (ctxt == null)
            {
                return;
            }

            if (ctxt.Owner != null && ctxt.Owner.UniqueId.Equals(currentUserContext.UserUid))
            {
                UpdateOwner(ctxt, null, false, null);
            }
        }

        public void ReleaseOwner(Guid instanceId, Guid userUniqueId)
        {
            IWorkflow ctxt = instanceId.Equals(Guid.Empty) ? null : FindWorkflow(instanceId);
            if (ctxt == null)
            {
                return;
            }

            if (ctxt.Owner != null && ctxt.Owner.UniqueId.Equals(userUniqueId))
            {
                UpdateOwner(ctxt, null, false, null);
            }
        }

        /// <summary>
        /// Set new active workflow - when change without validation or transfer from different station
        /// </summary>
        /// <param name="oldWorkflow">Old active workflow</param>
        /// <param name="newWorkflow">new active workflow</param>
        /// <param name="owner"></param>
        /// <param name="currentUserContext"></param>
        /// <returns></returns>
        public WorkflowDataCollectionDataContract SetActiveWorkflow(WorkflowInstanceDataContract oldWorkflow, SetActiveWorkflowDataContract newWorkflow, WorkflowOwner owner, IUserContext currentUserContext)
        {
            // Hosts are read from the list cache, so a workflow's node is known even when it does
            // not run on this one.
            string oldWorkflowNode = null;
            string newWorkflowNode = null;
            if (oldWorkflow != null)
            {
                lock (_workflowListCacheLock)
                {
                    oldWorkflowNode = _workflowListCache.GetWorkflowHost(currentUserContext.TenantId, oldWorkflow.InstanceId);
                }
            }

            if (newWorkflow != null)
            {
                lock (_workflowListCacheLock)
                {
                    newWorkflowNode = _workflowListCache.GetWorkflowHost(currentUserContext.TenantId, newWorkflow.InstanceId);
                }
            }

            // Only the node hosting the old or the new workflow acts; if neither is here, null
            // tells the caller to commit elsewhere.
            if (oldWorkflowNode != _nodeParameters.WorkflowServer && newWorkflowNode != _nodeParameters.WorkflowServer)
            {
                //Can't commit on side station, so return null
                return null;
            }

            // Reached only when both hosts equal this node: the user is released everywhere but
            // kept observing the new master, then set as observer and owner of the new workflow.
            if (oldWorkflowNode == newWorkflowNode)
            {
                //Firs station commit update workflow in local cache
                ReleaseObserverAndOwner(newWorkflow, currentUserContext);
                SetObserverAndOwner(newWorkflow, owner, currentUserContext);
                if (newWorkflow == null)
                    return new WorkflowDataCollectionDataContract();
                return RetrieveAllStash(new WorkflowInstanceDataContract<StashVersion>(newWorkflow));
            }

            // The old workflow is here and the new one elsewhere: this node only drops the user's
            // roles and returns null.
            if (oldWorkflowNode == _nodeParameters.WorkflowServer)
            {
                //New station commit clear workflow in local cache
                ReleaseObserverAndOwner(null, currentUserContext);
                return null;
            }

            //New station commit update workflow in local cache
            SetObserverAndOwner(newWorkflow, owner, currentUserContext);
            if (newWorkflow == null)
                return new WorkflowDataCollectionDataContract();

            return RetrieveAllStash(new WorkflowInstanceDataContract<StashVersion>(newWorkflow) { Data = newWorkflow.StashVersion });
        }

        /// <summary>
        /// Releases the user as observer of every master except the new workflow's master, and as
        /// owner of any master or slave they hold.
        /// </summary>
        private void ReleaseObserverAndOwner(WorkflowInstanceDataContract newWorkflow, IUserContext currentUserContext)
        {
            foreach (var wf in ActiveWorkflows)
            {
                if (wf.Value.InstanceId != GetMasterInstanceId(newWorkflow))
                {
                    ReleaseObserver(currentUserContext, wf.Value as IObservableWorkflow);
                }

                if (wf.Value.Owner != null && wf.Value.Owner.UniqueId == currentUserContext.UserUid)
                {
                    ReleaseOwner(wf.Value.InstanceId, currentUserContext);
                }

                foreach (var item in wf.Value.Slaves)
                {
                    if (item.Value.Owner != null && item.Value.Owner.UniqueId == currentUserContext.UserUid)
                    {
                        ReleaseOwner(item.Value.InstanceId, currentUserContext);
                    }
                }
            }
        }

        /// <summary>
        /// Set new active workflow - when change without validation or transfer from different station
        /// </summary>
        /// <param name="instanceObserverDataContract">Active workflow</param>
        /// <param name="userUniqueId"></param>
        /// <returns></returns>
        public void ReleaseObserverAndOwner(WorkflowInstanceDataContract instanceObserverDataContract, Guid userUniqueId)
        {
            // Unlike the private overload, this releases the observer only on the given master,
            // while ownership is released everywhere.
            foreach (var wf in ActiveWorkflows)
            {
                if (wf.Value.InstanceId == GetMasterInstanceId(instanceObserverDataContract))
                {
                    ReleaseObserver(userUniqueId, wf.Value as IObservableWorkflow);
                }

                if (wf.Value.Owner != null && wf.Value.Owner.UniqueId == userUniqueId)
                {
                    ReleaseOwner(wf.Value.InstanceId, userUniqueId);
                }

                foreach (var item in wf.Value.Slaves)
                {
                    if (item.Value.Owner != null && item.Value.Owner.UniqueId == userUniqueId)
                    {
                        ReleaseOwner(item.Value.InstanceId, userUniqueId);
                    }
                }
            }
        }

        private void SetObserverAndOwner(WorkflowInstanceDataContract newWorkflow, WorkflowOwner owner, IUserContext currentUserContext)
        {
            // The observer is set on the master, resolved through the master id, while ownership
            // is set on the exact instance id given.
            IObservableWorkflow observableWf = newWorkflow == null ? null : FindObservableWorkflow(newWorkflow);
            if (observableWf != null)
            {
                SetObserver(observableWf, currentUserContext);
            }

            SetOwner(newWorkflow.InstanceId, owner, currentUserContext);
        }

        public void KickUser(WorkflowInstanceDataContract workflow, Guid userUniqueId)
        {
            // The master is resolved from the contract, so kicking from a slave's contract still
            // targets its master and all its slaves.
            var workflowInstance = FindWorkflow(GetMasterInstanceId(workflow)) as IMasterWorkflow;
            if (workflowInstance == null)
            {
                return;
            }

            if (workflowInstance.Observers != null)
            {
                if (workflowInstance.Observers.Any(i => i.UniqueId == userUniqueId))
                    ReleaseObserver(userUniqueId, workflowInstance as IObservableWorkflow);
            }

            if (workflowInstance.Owner != null)
            {
                if (workflowInstance.Owner.UniqueId == userUniqueId)
                    ReleaseOwner(workflowInstance.InstanceId, userUniqueId);
            }

            foreach (var item in workflowInstance.Slaves)
            {
                if (item.Value.Owner != null &&
                    item.Value.Owner.UniqueId == userUniqueId)
                {
                    ReleaseOwner(item.Value.InstanceId, userUniqueId);
                }
            }

            // Clients are told to kick the user after every release on a found workflow, even when
            // the user held nothing.
            WorkflowKickUserEvent.Raise(this, new WorkflowKickUserArgs(userUniqueId));
        }

        public IObservableWorkflow FindObservableWorkflow(WorkflowInstanceDataContract workflowIdentifier)
        {
            return FindWorkflow(GetMasterInstanceId(workflowIdentifier)) as IObservableWorkflow;
        }

        /// <summary>
        /// Master id when present, otherwise the instance id; null gives Guid.Empty. Example: a
        /// slave contract with MasterInstanceId M and InstanceId S gives M, a master contract gives
        /// its own InstanceId.
        /// </summary>
        private static Guid GetMasterInstanceId(WorkflowInstanceDataContract workflowIdentifier)
        {
            if (workflowIdentifier == null)
            {
                return Guid.Empty;
            }

            if (workflowIdentifier.MasterInstanceId != Guid.Empty)
            {
                return workflowIdentifier.MasterInstanceId;
            }

            return workflowIdentifier.InstanceId;
        }

        #endregion
        #endregion
        #endregion
    }
}

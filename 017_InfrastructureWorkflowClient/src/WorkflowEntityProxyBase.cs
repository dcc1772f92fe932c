/*
 * Serves as the base for client-side proxies that drive one kind of workflow. Derived classes
 * register named request handlers in a shared WorkflowRequestCollection through the AddRequest
 * family. Activate subscribes those handlers for a data context and replays the context's pending
 * requests and notifications through the matching callbacks, which store data in the context and
 * raise multi-thread events for views. CreateWorkflowAsync builds and registers a new data context
 * before asking the client proxy to create the workflow, and Deactivate unsubscribes and stashes
 * the context unless the workflow is finishing or finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Event;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Notification;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using ReceiveWorkflowCommand = Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Many members are empty virtual hooks (status updates, local context building, creation,
    /// completion, cancellation) that derived proxies override; the base only decides when each
    /// hook runs.
    /// </summary>
    public abstract class WorkflowEntityProxyBase : WorkflowProxyBase, IWorkflowEntityProxyBase
    {
        #region Properties

        /// <summary>
        /// The provider comes from a Lazy, so the factory passed to the constructor runs on first
        /// access and every later read returns that same instance.
        /// </summary>
        protected IWorkflowDataContextProvider WorkflowDataContextProvider
        {
            get { return _workflowDataContextProviderFactory.Value; }
        }

        /// <summary>
        /// ManageWorkflow comes from the base class; its Key supplies the workflow type and its
        /// Value the view state used in every event argument built here.
        /// </summary>
        public WorkflowType AssociatedWorkflowType
        {
            get { return ManageWorkflow.Key; }
        }

        public ViewState AssociatedViewState
        {
            get { return ManageWorkflow.Value; }
        }

        public IMultiThreadEvent<WorkflowDataContextEventArgs> OnCancel
        {
            get { return _onCancel; }
        }

        public IMultiThreadEvent<WorkflowDataContextEventArgs> OnCreated
        {
            get { return _onCreated; }
        }

        public IMultiThreadEvent<CompleteWorkflowEventArgs> OnComplete
        {
            get { return _onComplete; }
        }

        public IMultiThreadEvent<WorkflowDataContextEventArgs> OnCreateDataContext
        {
            get { return _onCreatedDataContext; }
        }

        public IMultiThreadEvent<WorkflowDataContextEventArgs> OnInitializeDataContext
        {
            get { return _onInitializeDataContext; }
        }

        public IMultiThreadEvent<InitializeRequestDataEventArgs> OnInitializeRequestData
        {
            get { return _onInitializeRequestData; }
        }

        /// <summary>
        /// Raised with a fresh RefreshStateArgs each time; see RaiseOnRefreshState for how the view
        /// state is chosen.
        /// </summary>
        public IMultiThreadEvent<RefreshStateArgs> OnRefreshState
        {
            get { return _onRefreshState; }
        }

        public IMultiThreadEvent<MessageRequestEventArgs> OnMessageRequest
        {
            get { return _onMessageRequest; }
        }

        public IMultiThreadEvent<WorkflowDataContextEventArgs> OnStash
        {
            get { return _onStash; }
        }

        public IMultiThreadEvent<WorkflowEventArgs> OnWorkflowEvent
        {
            get { return _onWorkflowEvent; }
        }


        /// <summary>
        /// Raised by OnWorkflowEnd for every end state, not just for completion.
        /// </summary>
        public IMultiThreadEvent<WorkflowEnd> OnEnded
        {
            get { return _onEnded; }
        }


        /// <summary>
        /// The lookup's boolean result is ignored and whatever the out value holds is cast with as.
        /// The result is null when the context is null or the stored value is not a T; for example,
        /// a string stored under the name and T set to a list type gives null.
        /// </summary>
        public T TryGetRequestData<T>(IWorkflowDataContext workflowDataContext, string requestName) where T : class
        {
            object result = null;
            if (workflowDataContext != null)
                workflowDataContext.TryGetRequestData(requestName, out result);
            return result as T;
        }

        #endregion

        #region Member Data

        /// <summary>
        /// Backing stores for the public event properties; the properties hand out these same
        /// instances, so subscribers attach directly to them.
        /// </summary>
        private readonly MultiThreadEvent<WorkflowDataContextEventArgs> _onCancel;
        private readonly MultiThreadEvent<WorkflowDataContextEventArgs> _onCreated;
        private readonly MultiThreadEvent<CompleteWorkflowEventArgs> _onComplete;
        private readonly MultiThreadEvent<WorkflowDataContextEventArgs> _onCreatedDataContext;
        private readonly MultiThreadEvent<WorkflowDataContextEventArgs> _onInitializeDataContext;
        private readonly MultiThreadEvent<InitializeRequestDataEventArgs> _onInitializeRequestData;
        private readonly MultiThreadEvent<RefreshStateArgs> _onRefreshState;
        private readonly MultiThreadEvent<MessageRequestEventArgs> _onMessageRequest;
        private readonly MultiThreadEvent<WorkflowDataContextEventArgs> _onStash;
        private readonly MultiThreadEvent<WorkflowEventArgs> _onWorkflowEvent;
        private readonly MultiThreadEvent<WorkflowEnd> _onEnded;

        /// <summary>
        /// The single registry of request handlers. Lookups by notification or request name, and
        /// subscription and unsubscription of data contexts, all go through it.
        /// </summary>
        private readonly WorkflowRequestCollection _workflowRequests;

        /// <summary>
        /// Wrapping the factory in a Lazy keeps the provider from being resolved during
        /// construction.
        /// </summary>
        private readonly Lazy<IWorkflowDataContextProvider> _workflowDataContextProviderFactory;

        #endregion

        #region Constructor

        /// <summary>
        /// The base class receives the user context and client proxy factories; this constructor
        /// adds the lazy provider, the event objects and the request registry.
        /// </summary>
        protected WorkflowEntityProxyBase(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory)
        {
            _workflowDataContextProviderFactory = new Lazy<IWorkflowDataContextProvider>(workflowDataContextProviderFactory);

            _onComplete = new MultiThreadEvent<CompleteWorkflowEventArgs>();
            _onCancel = new MultiThreadEvent<WorkflowDataContextEventArgs>();
            _onCreated = new MultiThreadEvent<WorkflowDataContextEventArgs>();
            _onEnded = new MultiThreadEvent<WorkflowEnd>();

            _onCreatedDataContext = new MultiThreadEvent<WorkflowDataContextEventArgs>();
            _onInitializeDataContext = new MultiThreadEvent<WorkflowDataContextEventArgs>();
            _onInitializeRequestData = new MultiThreadEvent<InitializeRequestDataEventArgs>();
            _onRefreshState = new MultiThreadEvent<RefreshStateArgs>();
            _onMessageRequest = new MultiThreadEvent<MessageRequestEventArgs>();
            _onStash = new MultiThreadEvent<WorkflowDataContextEventArgs>();
            _onWorkflowEvent = new MultiThreadEvent<WorkflowEventArgs>();

            // Receives the base's ClientProxyFactory, a factory rather than a proxy instance, so
            // no client proxy is resolved here.
            _workflowRequests = new WorkflowRequestCollection(ClientProxyFactory);
        }

        /// <summary>
        /// Registers the GetDisUserCredentials handler. An override that does not call this base
        /// version drops that registration.
        /// </summary>
        public override void InitializeCore()
        {
            AddRequest("GetDisUserCredentials",GetDisUserCredentials);
        }

        #endregion

        #region Raise Events

        protected virtual void RaiseOnCreated(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            _onCreated.RaiseEvent(this, workflowDataContextEventArgs);
        }

        protected virtual void RaiseOnCancel(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            _onCancel.RaiseEvent(this, workflowDataContextEventArgs);
        }

        protected virtual void RaiseOnComplete(CompleteWorkflowEventArgs workflowDataContextEventArgs)
        {
            _onComplete.RaiseEvent(this, workflowDataContextEventArgs);
        }

        protected virtual void RaiseOnEnded(WorkflowEnd workflowEnd)
        {
            _onEnded.RaiseEvent(this, workflowEnd);
        }


        protected virtual void RaiseOnCreateDataContext(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            _onCreatedDataContext.RaiseEvent(this, workflowDataContextEventArgs);
        }

        protected virtual void RaiseOnInitializeDataContext(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            _onInitializeDataContext.RaiseEvent(this, workflowDataContextEventArgs);
        }

        protected virtual void RaiseOnInitializeRequestData(InitializeRequestDataEventArgs initializeRequestDataEventArgs)
        {
            _onInitializeRequestData.RaiseEvent(this, initializeRequestDataEventArgs);
        }

        protected virtual void RaiseOnRefreshState(IWorkflowDataContext workflowDataContext)
        {
            // The view state is ManageWorkflow.Value only when a context is given; with a null
            // context the args carry default(ViewState) and a null context.
            _onRefreshState.RaiseEvent(this, new RefreshStateArgs(workflowDataContext != null ? ManageWorkflow.Value : default(ViewState), workflowDataContext));
        }

        protected virtual void RaiseOnMessageRequest(MessageRequestEventArgs messageRequestEventArgs)
        {
            _onMessageRequest.RaiseEvent(this, messageRequestEventArgs);
        }

        protected virtual void RaiseOnStash(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            _onStash.RaiseEvent(this, workflowDataContextEventArgs);
        }

        protected virtual void RaiseOnWorkflowEvent(WorkflowEventArgs workflowEventArgs)
        {
            _onWorkflowEvent.RaiseEvent(this, workflowEventArgs);
        }

        #endregion

        #region Request Registration

        /// <summary>
        /// Delegates to the one-argument AddRequest, so incoming data is stored in the context but
        /// no event is raised.
        /// </summary>
        protected void AddRequestNoAction(string requestName)
        {
            AddRequest(requestName);
        }

        /// <summary>
        /// The tenant id is read from the current user context when the request is registered, not
        /// when data arrives. When the callback gets no notification, as in the replay from
        /// ProcessActiveRequest, the data is written into the context under the request name; with
        /// a notification the context is left unchanged.
        /// </summary>
        public void AddRequest(string requestName)
        {
            var request = new SimpleWorkflowRequest(CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, requestName),
                                                    (requestDataContract, workflowDataContext, workflowNotification) =>
                                                    {
                                                        if (workflowNotification == null)
                                                            workflowDataContext.RefreshRequestData(requestName, requestDataContract);
                                                    });
            _workflowRequests.AddRequest(request);
        }

        /// <summary>
        /// Same storing rule as the one-argument form, then the caller's callback runs with the
        /// data and the context. A null callback is allowed and only stores the data.
        /// </summary>
        public void AddRequest(string requestName, Action<WorkflowRequestDataContract, IWorkflowDataContext> callback)
        {
            var request = new SimpleWorkflowRequest(CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, requestName),
                                                    (requestDataContract, workflowDataContext, workflowNotification) =>
                                                    {
                                                        if (workflowNotification == null)
                                                            workflowDataContext.RefreshRequestData(requestName, requestDataContract);
                                                        if (callback != null)
                                                            callback(requestDataContract, workflowDataContext);
                                                    });
            _workflowRequests.AddRequest(request);
        }

        /// <summary>
        /// Like the two-argument form, but the notification (possibly null) is passed on to the
        /// callback so it can tell a replayed request from a notification.
        /// </summary>
        public void AddRequest(string requestName, Action<WorkflowRequestDataContract, IWorkflowDataContext, WorkflowNotification> callback)
        {
            var request = new SimpleWorkflowRequest(CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, requestName),
                                                    (requestDataContract, workflowDataContext, workflowNotification) =>
                                                    {
                                                        if (workflowNotification == null)
                                                            workflowDataContext.RefreshRequestData(requestName, requestDataContract);
                                                        if (callback != null)
                                                            callback(requestDataContract, workflowDataContext, workflowNotification);
                                                    });
            _workflowRequests.AddRequest(request);
        }

        /// <summary>
        /// The handler goes to DisplayMessage, which stores the data and raises OnMessageRequest
        /// only for WorkflowMessage values.
        /// </summary>
        public void AddMessageRequest(string requestName)
        {
            var request = new SimpleWorkflowRequest(CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, requestName),
                                                    (requestDataContract, workflowDataContext, workflowNotification) => DisplayMessage(requestDataContract, workflowDataContext, requestName, workflowNotification));
            _workflowRequests.AddRequest(request);
        }

        /// <summary>
        /// Uses the three-argument AddRequest, so the data is stored first and then
        /// OnInitializeRequestData is raised with the notification attached.
        /// </summary>
        public void AddResponseRequest(string requestName)
        {
            AddRequest(requestName, (requestDataContract, workflowDataContext, workflowNotification) => RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(requestName, requestDataContract, workflowDataContext, workflowNotification)));
        }

        /// <summary>
        /// Order inside the handler is store, raise OnInitializeRequestData, then optionally
        /// refresh. With useWorkflowNotification false the event args get a null notification even
        /// when one arrived; raiseOnRefreshState adds a state refresh after the data event.
        /// </summary>
        public void AddDisplayRequest(string requestName, bool useWorkflowNotification, bool raiseOnRefreshState)
        {
            var request = new SimpleWorkflowRequest(CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, requestName),
                                                    (requestDataContract, workflowDataContext, workflowNotification) =>
                                                    {
                                                        if (workflowNotification == null)
                                                            workflowDataContext.RefreshRequestData(requestName, requestDataContract);
                                                        RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(requestName, requestDataContract, workflowDataContext, useWorkflowNotification ? workflowNotification : null));
                                                        if (raiseOnRefreshState)
                                                            RaiseOnRefreshState(workflowDataContext);
                                                    });
            _workflowRequests.AddRequest(request);
        }

        /// <summary>
        /// Both completed-request variants use a MasterEnd command and route to OnWorkflowEnd; they
        /// differ only in the request type that wraps them.
        /// </summary>
        protected virtual void AddCompletedRequest()
        {
            var request = new CompletedWorkflowRequest(CreateReceiveCompletedCommand(UserContextManager.Current.TenantId), OnWorkflowEnd);
            _workflowRequests.AddRequest(request);
        }

        protected virtual void AddCompletedWithContextRequest()
        {
            var request = new CompletedWithContextWorkflowRequest(CreateReceiveCompletedCommand(UserContextManager.Current.TenantId), OnWorkflowEnd);
            _workflowRequests.AddRequest(request);
        }

        /// <summary>
        /// Subscribes to Event commands; the incoming notification is dropped and only the event
        /// and context reach OnWorkflowEvent.
        /// </summary>
        protected void AddWorkflowEventHandler()
        {
            var request = new EventHandlerWorkflowRequest(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Event, UserContextManager.Current.TenantId), WorkflowEventHandler);
            _workflowRequests.AddRequest(request);
        }

        /// <summary>
        /// Same routing as AddWorkflowEventHandler, but wrapped in a
        /// BroadcastedEventHandlerWorkflowRequest.
        /// </summary>
        protected void AddBroadcastedEventHandler()
        {
            var request = new BroadcastedEventHandlerWorkflowRequest(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Event, UserContextManager.Current.TenantId), WorkflowEventHandler);
            _workflowRequests.AddRequest(request);
        }

        private void WorkflowEventHandler(WorkflowEvent workflowEvent, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            RaiseOnWorkflowEvent(new WorkflowEventArgs(workflowEvent, workflowDataContext));
        }

        #endregion

        #region Processing Activation

        /// <summary>
        /// Order matters: the status hook runs first, then the handlers are subscribed. Once
        /// subscription calls back, activationProcess runs before the initial data context events
        /// and the replay of active requests.
        /// </summary>
        public virtual void Activate(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> activationProcess = null)
        {
            UpdateWorkflowDataContextStatus(workflowDataContext, WorkflowDataContextStatus.Active);

            ProcessSubscribe(securityContextInstance, workflowDataContext, context =>
                                                                           {
                                                                               //Make sure we process activationProces (if it exists) before we initialize the DataContainers and handle the Request
                                                                               if (activationProcess != null)
                                                                                   activationProcess(context);

                                                                               // These two steps use the workflowDataContext passed
                                                                               // to Activate, not the context handed to the
                                                                               // callback; only activationProcess receives the
                                                                               // callback's context.
                                                                               ProcessInitialDataContext(workflowDataContext);
                                                                               ProcessActiveRequest(workflowDataContext);
                                                                           });
        }

        /// <summary>
        /// The status hook runs first, then the handlers are unsubscribed with the optional
        /// callback. The stash check below runs right after the unsubscribe call returns.
        /// </summary>
        public virtual void Deactivate(IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> callback = null)
        {
            UpdateWorkflowDataContextStatus(workflowDataContext, WorkflowDataContextStatus.Inactive);

            ProcessUnsubscribe(workflowDataContext, context =>
            {
                if (callback != null)
                    callback(context);
            });

            // Stashes only live workflows. For example, a context in a running state is stashed,
            // while one that is Completing, Completed, Cancelling or Cancelled, or a null context,
            // is not.
            if (workflowDataContext != null
                && workflowDataContext.State != WorkflowState.Cancelled
                && workflowDataContext.State != WorkflowState.Completed
                && workflowDataContext.State != WorkflowState.Completing
                && workflowDataContext.State != WorkflowState.Cancelling)
                ProcessStashDataContext(workflowDataContext);
        }

        /// <summary>
        /// Empty hook called at the start of Activate and Deactivate with Active or Inactive.
        /// </summary>
        protected virtual void UpdateWorkflowDataContextStatus(IWorkflowDataContext workflowDataContext, WorkflowDataContextStatus contextStatus)
        {
        }

        #endregion

        #region Workflow DataContext Activation

        /// <summary>
        /// Subscribes the context in the registry only; unlike Activate it runs no status hook,
        /// initialization or replay.
        /// </summary>
        public void ActivateContext(ISecurityContextInstance securityContext, IWorkflowDataContext workflowDataContext)
        {
            _workflowRequests.ActivateContext(securityContext, workflowDataContext);
        }

        /// <summary>
        /// Unsubscribes the context from the registry without the stash step Deactivate performs.
        /// </summary>
        public void DeactivateContext(IWorkflowDataContext workflowDataContext)
        {
            _workflowRequests.DeactivateContext(workflowDataContext);
        }

        #endregion

        #region Receieve Request Implementation

        /// <summary>
        /// Registered through the two-argument AddRequest, so by the time this runs the data is
        /// already stored; the event args carry no notification.
        /// </summary>
        private void GetDisUserCredentials(WorkflowRequestDataContract requestDataContract , IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("GetDisUserCredentials", requestDataContract, workflowDataContext));
        }

        

        /// <summary>
        /// Records the answered message's request name in the context and then refreshes state. A
        /// null context or message throws before any event is raised.
        /// </summary>
        public void OnMessageResponse(IWorkflowDataContext workflowDataContext, WorkflowMessage message)
        {
            workflowDataContext.SetData(message.RequestName);
            RaiseOnRefreshState(workflowDataContext);
        }


        /// <summary>
        /// Passed to CreateWithStash as the success callback. A context that came back Cancelled is
        /// removed from the provider and handed to OnWorkflowCancel with a null contract. Otherwise
        /// the provider's registered instance replaces the given one before DoWorkflowCreation sees
        /// it.
        /// </summary>
        protected void OnWorkflowCreation(bool created, IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext != null && workflowDataContext.State == WorkflowState.Cancelled)
            {
                WorkflowDataContextProvider.TryRemove(workflowDataContext);
                OnWorkflowCancel(null, workflowDataContext);
            }
            else
            {
                IWorkflowDataContext context = WorkflowDataContextProvider.GetOrAdd(workflowDataContext);
                DoWorkflowCreation(created, context);
            }
        }

        /// <summary>
        /// Empty hook given to CreateWithStash as the failure callback.
        /// </summary>
        protected virtual void DoWorkflowCreationFailed(IWorkflowDataContext workflowDataContext)
        {
        }

        protected virtual void DoWorkflowCreation(bool created, IWorkflowDataContext workflowDataContext)
        {
        }

        #endregion

        #region Add Request

        /// <summary>
        /// Creates a workflow of the proxy's own workflow type with no master identifier,
        /// parameters or callback.
        /// </summary>
        internal IWorkflowDataContext CreateWorkflowTest()
        {
            return CreateWorkflow(ManageWorkflow.Key, null);
        }

        protected virtual void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
        }

        /// <summary>
        /// Public entry that forwards to CreateWorkflowAsync with no locals and no exception
        /// callback; it returns the context without waiting for the server.
        /// </summary>
        public IWorkflowDataContext CreateWorkflow(WorkflowType workflowType, WorkflowMasterIdentifier masterWorkflowIdentifier = null, List<WorkflowParameter> parameters = null, Action<IWorkflowDataContext> callback = null, Guid? instanceId = null)
        {
            return CreateWorkflowAsync(workflowType, masterWorkflowIdentifier, parameters, null, callback, instanceId);
        }

        /// <summary>
        /// Steps: build a context with the given or a new instance id, let the hook fill it,
        /// register it with the provider, refresh state, then start two tasks, one raising the
        /// creation event and one asking the client proxy to create the workflow. The context is
        /// returned at once.
        /// </summary>
        protected IWorkflowDataContext CreateWorkflowAsync(WorkflowType workflowType, WorkflowMasterIdentifier masterWorkflowIdentifier, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null,
            Action<IWorkflowDataContext> callback = null, Guid? instanceId = null, Action<Exception,IWorkflowDataContext> exceptionCallback = null)
        {
            IWorkflowDataContext localWorkflowDataContext = CreateWorkflowDataContext(workflowType, masterWorkflowIdentifier, instanceId);

            BuildLocalContext(localWorkflowDataContext, parameters, locals);

            // From here on the provider's returned context is used, so the refresh event, both
            // tasks and the return value all refer to that instance.
            localWorkflowDataContext = WorkflowDataContextProvider.GetOrAdd(localWorkflowDataContext);

            RaiseOnRefreshState(localWorkflowDataContext);

            TaskManager.StartNew<TaskParameter>(delegate { WorkflowDataContextCreated(localWorkflowDataContext, parameters, locals); }, new TaskParameter(), null, TaskCreationOptions.None, null, null, null);

            // The two trailing lambdas forward a failure to exceptionCallback and completion to
            // callback, each with the local context; both callbacks may be null.
            TaskManager.StartNew<TaskParameter>(delegate { ClientProxy.CreateWithStash(localWorkflowDataContext, OnWorkflowCreation, DoWorkflowCreationFailed, masterWorkflowIdentifier, parameters); }
                                 , new TaskParameter(), null, TaskCreationOptions.None, null
                                 , exception => { if (exceptionCallback != null) exceptionCallback(exception, localWorkflowDataContext); }
                                 , task => { if (callback != null) callback(localWorkflowDataContext); });

            return localWorkflowDataContext;
        }

        /// <summary>
        /// The base raises OnCreateDataContext only; parameters and locals are passed so overrides
        /// can use them.
        /// </summary>
        protected virtual void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            RaiseOnCreateDataContext(new WorkflowDataContextEventArgs(ManageWorkflow.Value, workflowDataContext, true));
        }

        /// <summary>
        /// Forwards straight to the client proxy; no data contexts are created or activated here.
        /// </summary>
        protected void CreateBatchWorkflow(WorkflowType workflowType, WorkflowMasterIdentifier workflowMasterIdentifier, bool setFirstActiveWorkflow, IEnumerable<WorkflowParameter> parameters = null)
        {
            ClientProxy.CreateBatch(workflowType, workflowMasterIdentifier, setFirstActiveWorkflow, parameters);
        }

        /// <summary>
        /// Each parameter set gets a new Guid, a data context with that id is created and
        /// subscribed under the current security context, and then the whole batch is sent. For
        /// example, three sets give three ids, three activated contexts and a three-pair list. With
        /// null parameters nothing is activated and null is sent.
        /// </summary>
        protected void CreateBatchWorkflow(WorkflowType workflowType, WorkflowMasterIdentifier masterWorkflowIdentifier, bool setFirstActiveWorkflow, IEnumerable<IEnumerable<WorkflowParameter>> parameters = null, bool isResendClaim = false)
        {
            List<KeyValuePair<Guid, IEnumerable<WorkflowParameter>>> parametersWithId = null;

            if(parameters != null)
            {
                // ToList fixes the Guids once; without it, each enumeration of the Select would
                // call Guid.NewGuid again, and the ids of the activated contexts would not match
                // the ids sent to the client proxy.
                parametersWithId = parameters.Select(param => new KeyValuePair<Guid, IEnumerable<WorkflowParameter>>(Guid.NewGuid(), param)).ToList();

                foreach (IWorkflowDataContext localWorkflowDataContext in parametersWithId.Select(param => CreateWorkflowDataContext(workflowType, masterWorkflowIdentifier, param.Key)))
                {
                    // Only marks the starting context when isResendClaim is true; otherwise the
                    // factory's default is kept.
                    if (isResendClaim)
                        localWorkflowDataContext.StartingContext = StartingContext.ResendClaim;

                    ActivateContext(SecurityContext.Current, localWorkflowDataContext);
                }
            }

            ClientProxy.CreateBatch(workflowType, masterWorkflowIdentifier, setFirstActiveWorkflow, parametersWithId);
        } 

        /// <summary>
        /// Sends a contract that carries only the instance id.
        /// </summary>
        protected void CancelWorkflow(Guid workflowUniqueId)
        {
            ClientProxy.Cancel(new WorkflowInstanceDataContract { InstanceId = workflowUniqueId });
        }

        /// <summary>
        /// A missing instance id is replaced with a new Guid, and the master identifier travels as
        /// the contract's Data, so it can be null.
        /// </summary>
        private IWorkflowDataContext CreateWorkflowDataContext(WorkflowType workflowType, WorkflowMasterIdentifier masterInstanceId = null, Guid? instanceId = null)
        {
            if (!instanceId.HasValue)
                instanceId = Guid.NewGuid();

            return WorkflowDataContextFactory.CreateWorkflowDataContext(this, workflowType, new WorkflowInstanceDataContract<WorkflowMasterIdentifier>
                                                                                                {
                                                                                                    InstanceId = instanceId.Value, 
                                                                                                    Data = masterInstanceId });
        }

        #endregion

        #region Process Subscribe

        /// <summary>
        /// Delegates to the registry; the callback is what Activate uses to run its initialization
        /// after subscription.
        /// </summary>
        protected void ProcessSubscribe(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> callback = null)
        {
            _workflowRequests.Activate(securityContextInstance, workflowDataContext, callback);
        }

        /// <summary>
        /// Virtual so derived proxies can change what happens on activation; the base raises the
        /// initialize and refresh events.
        /// </summary>
        protected virtual void ProcessInitialDataContext(IWorkflowDataContext workflowDataContext)
        {
            ProcessRaiseInitializeDataContext(workflowDataContext);
        }

        /// <summary>
        /// The initialize event is raised before the refresh so subscribers can fill the context
        /// before views redraw.
        /// </summary>
        protected void ProcessRaiseInitializeDataContext(IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeDataContext(new WorkflowDataContextEventArgs(ManageWorkflow.Value, workflowDataContext, true));
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Public way to rerun the replay of stored requests and notifications without
        /// resubscribing.
        /// </summary>
        public void RefreshActiveRequest(IWorkflowDataContext workflowDataContext)
        {
            ProcessActiveRequest(workflowDataContext);
        }

        #endregion

        #region Process Active Request

        /// <summary>
        /// Returns at once for a null context, a context that ignores notifications, or an empty
        /// list; a null list throws. Only the first notification for each name is handled: for
        /// names A, B, A, the second A is skipped. Notifications with empty names are ignored, and
        /// the ignore flag is checked again before each one, so handling can stop partway.
        /// </summary>
        public void ProcessNotifications(IWorkflowDataContext workflowDataContext, List<WorkflowNotification> notifications, Dictionary<string, object> allRequests = null)
        {
            IWorkflowDataContext localWorkflowDataContext = workflowDataContext;
            if (localWorkflowDataContext == null || localWorkflowDataContext.IgnoreNotifications)
                return;

            if (!notifications.Any()) return;
            var processedNotifications = new List<string>();

            foreach (WorkflowNotification notification in notifications.Where(n => !string.IsNullOrEmpty(n.NotificationName)))
            {
                if (localWorkflowDataContext.IgnoreNotifications)
                    return;

                if (processedNotifications.Contains(notification.NotificationName))
                    continue;

                processedNotifications.Add(notification.NotificationName);

                WorkflowRequest workflowRequest;
                // Notifications with no registered handler are skipped; the notification's object
                // becomes the request value.
                if (_workflowRequests.TryGetValue(notification.NotificationName, out workflowRequest))
                    ProcessSimpleWorkflowRequest(localWorkflowDataContext, workflowRequest, notification.NotificationObject, notification);
            }
        }

        /// <summary>
        /// Runs in three steps: restore a stash for the current request, replay every stored
        /// request through its handler, then handle this instance's notifications that have no
        /// stored request. A null context throws on the first check.
        /// </summary>
        protected void ProcessActiveRequest(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext.IgnoreNotifications)
                return;

            if (workflowDataContext.GetRequestName() != null)
            {
                object result;
                // Looks up the data stored under the current request's working data contract name
                // to see whether it holds a stashed contract.
                workflowDataContext.TryGetRequestData(workflowDataContext.GetRequestName().WorkingDataContractName, out result);
                //Check if it has any DataContract holder
                if (result != null)
                {
                    // Uses reflection: only a public property named DataContract with a non-null
                    // value triggers RetrieveStash for that name; any other value leaves the stash
                    // alone.
                    var property = result.GetType().GetProperty("DataContract");
                    if (property != null && property.GetValue(result) != null)
                        workflowDataContext.RetrieveStash(workflowDataContext.GetRequestName().WorkingDataContractName);
                }
            }

            // Each stored request whose name has a handler is replayed with no notification, so
            // the handlers write the data back into the context.
            Dictionary<string, object> requests = workflowDataContext.GetAllRequests();

            foreach (var request in requests)
            {
                if (workflowDataContext.IgnoreNotifications)
                    break;

                WorkflowRequest workflowRequest;
                if (_workflowRequests.TryGetValue(request.Key, out workflowRequest))
                    ProcessSimpleWorkflowRequest(workflowDataContext, workflowRequest, request.Value);
            }

            // Only notifications for this instance whose names are not stored requests are passed
            // on. For example, with stored requests X and Y and notifications X and Z, only Z is
            // handled here.
            if (workflowDataContext.Notifications != null && !workflowDataContext.IgnoreNotifications)
                ProcessNotifications(workflowDataContext, workflowDataContext.GetSafeNotifications().Where(n => n.WorkflowInstanceId == workflowDataContext.InstanceId && !string.IsNullOrEmpty(n.NotificationName) && !requests.ContainsKey(n.NotificationName)).ToList(), requests);
        }

        /// <summary>
        /// Only SimpleWorkflowRequest handlers run here; completed and event handler requests found
        /// under the same name are ignored. The value is wrapped in a contract with the context's
        /// instance id as the DefaultValue.
        /// </summary>
        private static void ProcessSimpleWorkflowRequest(IWorkflowDataContext workflowDataContext, WorkflowRequest workflowRequest, object requestValue, WorkflowNotification workflowNotification = null)
        {
            var simpleWorkflowRequest = workflowRequest as SimpleWorkflowRequest;
            if (simpleWorkflowRequest != null)
                simpleWorkflowRequest.Callback(new WorkflowRequestDataContract { InstanceId = workflowDataContext.InstanceId, DefaultValue = requestValue }, workflowDataContext, workflowNotification);
        }

        #endregion

        #region Process Stash

        /// <summary>
        /// Subscribers get OnStash before the context stashes its data, and a state refresh follows
        /// the StashAllAsync call.
        /// </summary>
        protected void ProcessStashDataContext(IWorkflowDataContext workflowDataContext)
        {
            RaiseOnStash(new WorkflowDataContextEventArgs(ManageWorkflow.Value, workflowDataContext, true));
            workflowDataContext.StashAllAsync();
            ProcessRaiseStashDataContext(workflowDataContext);
        }

        protected void ProcessRaiseStashDataContext(IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
        }

        #endregion

        #region Process Unsubscribe

        /// <summary>
        /// Delegates to the registry; the callback is the one Deactivate forwards to its caller.
        /// </summary>
        protected void ProcessUnsubscribe(IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> callback = null)
        {
            _workflowRequests.Deactivate(workflowDataContext, callback);
        }

        #endregion

        #region Request Commands

        /// <summary>
        /// RequestData commands carry the request name that handlers are matched by; the name may
        /// be null.
        /// </summary>
        protected ReceiveWorkflowCommand CreateReceiveRequestDataCommand(short tenantId, string requestName = null)
        {
            return new ReceiveWorkflowCommand { Command = ReceiveWorkflowCommandType.RequestData, RequestName = requestName, TenantId = tenantId };
        }

        /// <summary>
        /// MasterEnd commands are used by the completed-request registrations, which pass no
        /// request name.
        /// </summary>
        protected ReceiveWorkflowCommand CreateReceiveCompletedCommand(short tenantId, string requestName = null)
        {
            return new ReceiveWorkflowCommand { Command = ReceiveWorkflowCommandType.MasterEnd, RequestName = requestName, TenantId = tenantId };
        }

        #endregion

        #region Process Complete

        /// <summary>
        /// Only the Completed state calls OnWorkflowComplete, with the end's instance id and
        /// outputs. OnEnded is raised afterwards for every state, including cancelled ones.
        /// </summary>
        private void OnWorkflowEnd(WorkflowEnd workflowEnd, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            if (workflowEnd.State == WorkflowState.Completed)
            {
                OnWorkflowComplete(new WorkflowInstanceDataContract<IDictionary<string, object>> { InstanceId = workflowEnd.WorkflowInstanceId, Data = workflowEnd.Outputs }, workflowDataContext);
            }
            RaiseOnEnded(workflowEnd);
        }

        /// <summary>
        /// Empty hook that receives the outputs of a completed workflow before OnEnded is raised.
        /// </summary>
        protected virtual void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
        }

        /// <summary>
        /// Empty hook, called from OnWorkflowCreation with a null contract when a created workflow
        /// is already cancelled.
        /// </summary>
        protected virtual void OnWorkflowCancel(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose all managed and unmanaged resources .
            Dispose(true);

            // Suppress finalization of this disposed instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set by Dispose(bool) so that later calls skip the clean-up.
        /// </summary>
        protected bool Disposed;

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // If you need thread safety, use a lock around these  
            // operations, as well as in your methods that use the resource. 
            if (!Disposed)
            {
                // Event subscribers are cleared only on the Dispose() path; the finalizer passes
                // false and touches no managed objects.
                if (disposing)
                {
                    // Dispose all managed resources.
                    _onCancel.Clear();
                    _onCreated.Clear();
                    _onComplete.Clear();
                    _onCreatedDataContext.Clear();
                    _onInitializeDataContext.Clear();
                    _onInitializeRequestData.Clear();
                    _onMessageRequest.Clear();
                    _onRefreshState.Clear();
                    _onStash.Clear();
                    _onWorkflowEvent.Clear();
                }
            }
            // Set whether or not clean-up ran, so a later Dispose() after the finalizer path does
            // nothing further.
            Disposed = true;
        }

        /// <summary>
        /// The finalizer.
        /// </summary>
        ~WorkflowEntityProxyBase()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// The data is stored when no notification came, whatever its type. OnMessageRequest is
        /// raised only when the DefaultValue is a WorkflowMessage; any other value is stored
        /// silently.
        /// </summary>
        protected void DisplayMessage(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, string requestName, WorkflowNotification workflowNotification)
        {
            var message = requestDataContract.DefaultValue as WorkflowMessage;
            if (workflowNotification == null)
                workflowDataContext.RefreshRequestData(requestName, requestDataContract);
            if (message != null)
                RaiseOnMessageRequest(new MessageRequestEventArgs(message, workflowDataContext, workflowNotification));
        }
    }
}

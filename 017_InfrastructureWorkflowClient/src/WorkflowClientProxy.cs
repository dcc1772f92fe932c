namespace Infrastructure.Workflow.Client
{
    #region System
    using Infrastructure.Client.Notification;
    using Infrastructure.Client.Notification.Argument;
    using Infrastructure.Client.Security;
    using Infrastructure.Common;
    using Infrastructure.Common.Context;
    using Infrastructure.Common.Log;
    using Infrastructure.Common.Thread;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Claims;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Error;
    using Infrastructure.DataContract.Interface;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Notification;
    using Infrastructure.Interface;
    using Infrastructure.Proxy;
    using Infrastructure.Workflow.Client.Argument;
    using Infrastructure.Workflow.Client.Command;
    using Infrastructure.Workflow.Client.Enum;
    using Infrastructure.DataContract.Workflow.Enums;
    using Infrastructure.Workflow.Client.Interface;
    using CommonServiceLocator;
    using Unity;
    using Pharmacy.DataContract.Workflow;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Claims;
    using System.Threading;
    using System.Threading.Tasks;
    #endregion

    /// <summary>
    /// Represents the workflow client proxy.
    /// </summary>
    public sealed class WorkflowClientProxy : IWorkflowClientProxy, IWorkflowSendClientProxy
    {
        #region Fields
        /// <summary>
        /// Shared by all instances, so command log lines from every proxy go to one writer.
        /// </summary>
        private static readonly SetOwnerLogWriter SetOwnerLog = new SetOwnerLogWriter();
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly Lazy<IUserContextManager> _userContextManagerFactory;
        private readonly Lazy<INotificationClient> _notificationClientFactory;
        private Guid _registeredClientUniqueId;
        private int _connectionCount;
        private Action<WorkflowClientConnectArgument> _connectionCallback;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the application logger.
        /// </summary>
        private IApplicationLogger ApplicationLogger => _applicationLogger.Value;

        /// <summary>
        /// Gets the user context manager.
        /// </summary>
        private IUserContextManager UserContextManager => _userContextManagerFactory.Value;

        /// <summary>
        /// Gets the notification client.
        /// </summary>
        private INotificationClient NotificationClient => _notificationClientFactory.Value;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowClientProxy"/> class.
        /// </summary>
        /// <param name="userContextManagerFactory">The user context manager factory</param>
        /// <param name="applicationLogger">The application logger</param>
        /// <param name="notificationClientFactory">The notification client factory</param>
        public WorkflowClientProxy(Func<IUserContextManager> userContextManagerFactory, Func<IApplicationLogger> applicationLogger, Func<INotificationClient> notificationClientFactory)
        {
            // The factories run on first use. Construction resolves nothing, which avoids ordering
            // problems with the container.
            _userContextManagerFactory = new Lazy<IUserContextManager>(userContextManagerFactory);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
            _notificationClientFactory = new Lazy<INotificationClient>(notificationClientFactory);
        }

        #region IWorkflowClientProxy implementation
        /// <summary>
        /// Gets a value indicating whether the proxy is connected.
        /// </summary>
        public bool IsConnected => NotificationClient.IsConnected;

        /// <summary>
        /// Connects the client.
        /// </summary>
        /// <param name="callback">The callback method</param>
        /// <param name="useCurrentPrincipal">A value indicating whether to use the current principal or the user context</param>
        public void Connect(Action<WorkflowClientConnectArgument> callback = null, bool useCurrentPrincipal = false)
        {
            // Each Connect resets the counter and replaces the callback. Counts passed to the
            // callback start from 1 again after a reconnect request.
            _connectionCount = 0;
            _connectionCallback = callback;
            // When already connected the new callback is stored but not invoked now. It fires only
            // on a later registration from the notification client.
            if (NotificationClient.IsConnected)
            {
                return;
            }

            NotificationClient.Connect(new ConnectionArguments(ManageException, clientUniqueId =>
            {
                this.RegisterClient(clientUniqueId, useCurrentPrincipal);
            }));
        }

        /// <summary>
        /// Manages the exception.
        /// </summary>
        /// <param name="message">The error message</param>
        /// <param name="e">The notification error</param>
        private void ManageException(string message, NotificationError e)
        {
            LogException(e);
        }

        /// <summary>
        /// Registers a client.
        /// </summary>
        /// <param name="clientUniqueId">The client unique identifier</param>
        /// <param name="useCurrentPrincipal">Specifies whether to use the current principal or the user context</param>
        private void RegisterClient(Guid clientUniqueId, bool useCurrentPrincipal)
        {
            // RegisterClient runs every time the notification client hands over a client id. The
            // count tells the callback whether this is the first connection (1) or a later one.
            _connectionCount++;
            // The UI culture is the fallback when there is no user context. The principal branch
            // has no fallback.
            var cultureInfo = Thread.CurrentThread.CurrentUICulture;
            if (!useCurrentPrincipal)
            {
                var userContext = UserContextManager.Current;
                if (userContext != null)
                {
                    cultureInfo = userContext.Culture;
                }
            }
            else
            {
                // This assumes the principal is a ClaimsIdentity with a culture claim. A missing
                // claim makes FindFirst return null and the Value access throws.
                var identity = (ClaimsIdentity)Thread.CurrentPrincipal.Identity;
                cultureInfo = new CultureInfo(identity.FindFirst(claim => claim.Type.Equals(ClaimType.UserCultureInfo)).Value);
            }
            // Both cultures are set on the thread running this callback, and that thread comes
            // from the notification client.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // The id is stored before the callback so the callback observes the proxy already
            // registered.
            _registeredClientUniqueId = clientUniqueId;
            _connectionCallback?.Invoke(new WorkflowClientConnectArgument() { ConnectCount = _connectionCount, ClientUniqueId = clientUniqueId });
        }

        /// <summary>
        /// Disconnects the client.
        /// </summary>
        public void Disconnect()
        {
            if (NotificationClient.IsConnected)
            {
                NotificationClient.Disconnect();
            }
        }

        /// <summary>
        /// Publishes a request.
        /// </summary>
        /// <typeparam name="TType">The type of request</typeparam>
        /// <param name="channel">The channel</param>
        /// <param name="request">The request</param>
        public void Publish<TType>(string channel, TType request)
        {
            var serializedRequest = DataContractJsonSerializerHelper.Serialize(request);
            NotificationClient.Publish(new PublishArguments(channel, serializedRequest));
        }

        /// <summary>
        /// Subscribes a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type of expected arguments of the callback method</typeparam>
        /// <param name="command">The command to subscribe</param>
        /// <param name="methodToCall">The method to call</param>
        public void Subscribe<TType>(ReceiveWorkflowCommand command, Action<TType> methodToCall) where TType : class, new()
        {
            Subscribe(command.ToString(), methodToCall);
        }

        /// <summary>
        /// Subscribes.
        /// </summary>
        /// <typeparam name="TType">The type of the type</typeparam>
        /// <param name="command">The command</param>
        /// <param name="methodToCall">The method to call</param>
        public void Subscribe<TType>(string command, Action<TType> methodToCall) where TType : class, new()
        {
            // The local function fixes the context to null, so failed subscriptions here are
            // always retried.
            bool ManageSubscribeResult(bool isSuccess, int retryCount)
            {
                return this.ManageSubscribeResult(null, isSuccess, retryCount);
            }

            NotificationClient.SubscribeAsync(new SubscribeArguments<TType>(command, ManageSubscribeResult, methodToCall));
        }

        /// <summary>
        /// Subscribes the specified command.
        /// </summary>
        /// <param name="commands">The commands to subscribe</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="methodToCall">The method to call</param>
        /// <param name="subscriptionCallback">A callback executed after failed subscriptions</param>
        public void Subscribe(string[] commands, IWorkflowDataContext context, Action<string, string> methodToCall, Action<IWorkflowDataContext> subscriptionCallback = null)
        {
            // An empty array returns without subscribing or calling back. A null array throws.
            if (!commands.Any())
            {
                return;
            }

            // The failure callback fires only when a retry is requested, which means the context
            // is null or still active.
            bool ManageSubscribeResult(bool isSuccess, int retryCount)
            {
                var result = this.ManageSubscribeResult(context, isSuccess, retryCount);
                if (!result)
                {
                    subscriptionCallback?.Invoke(context);
                }

                return result;
            }

            void InternalCallback(string arg1, string arg2)
            {
                // Notifications are dropped for a context that asks to ignore them. A null context
                // always receives them.
                if (context == null || !context.IgnoreNotifications)
                {
                    // Callbacks run on notification threads, so the default cultures are restored
                    // before user code runs.
                    VerifyAnUpdateCultureInfo();
                    methodToCall(arg1, arg2);
                }
            }

            var subscriptionArguments = new SubscribeArguments(commands, ManageSubscribeResult, InternalCallback);
            NotificationClient.SubscribeAsync(subscriptionArguments);
        }

        /// <summary>
        /// Subscribes a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type of expected arguments of the callback method</typeparam>
        /// <param name="command">The command to subscribe</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="methodToCall">The method to call</param>
        public void Subscribe<TType>(ReceiveWorkflowCommand command, IWorkflowDataContext context, Action<TType, IWorkflowDataContext> methodToCall) where TType : class, new()
        {
            bool ManageSubscribeResult(bool isSuccess, int retryCount)
            {
                return this.ManageSubscribeResult(context, isSuccess, retryCount);
            }

            void InternalCallback(TType argument)
            {
                if (context == null || !context.IgnoreNotifications)
                {
                    methodToCall(argument, context);
                }
            }

            var subscriptionArguments = new SubscribeArguments<TType>(command.ToString(context), ManageSubscribeResult, InternalCallback);
            NotificationClient.SubscribeAsync(subscriptionArguments);
        }

        /// <summary>
        /// Subscribes a workflow command for commands that directly affect databases.
        /// </summary>
        /// <typeparam name="TType">The type of expected arguments of the callback method</typeparam>
        /// <param name="command">The channel you want to subscribe to</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="methodToCall">The method to call</param>
        public void Subscribe<TType>(ReceiveWorkflowCommand command, IWorkflowDataContext context, Action<TType, IWorkflowDataContext, bool> methodToCall) where TType : class, new()
        {
            bool ManageSubscribeResult(bool isSuccess, int retryCount)
            {
                return this.ManageSubscribeResult(context, isSuccess, retryCount);
            }

            void InternalCallback(TType argument)
            {
                if (context == null || !context.IgnoreNotifications)
                {
                    // The third argument is always false from this path.
                    methodToCall(argument, context, false);
                }
            }

            var subscriptionArguments = new SubscribeArguments<TType>(command.ToString(context), ManageSubscribeResult, InternalCallback);
            NotificationClient.SubscribeAsync(subscriptionArguments);
        }

        /// <summary>
        /// Unsubscribes a workflow command.
        /// </summary>
        /// <param name="command">The workflow command</param>
        public void Unsubscribe(string command)
        {
            NotificationClient.UnsubscribeAsync(new UnsubscribeArguments(command));
        }

        /// <summary>
        /// Unsubscribes a workflow command.
        /// </summary>
        /// <param name="command">The workflow command</param>
        public void Unsubscribe(ReceiveWorkflowCommand command)
        {
            // A null context is passed, so the channel name carries no context scope.
            Unsubscribe(command.ToString(null));
        }

        /// <summary>
        /// Unsubscribes the specified commands. If context is defined, subscribe normally in case of failure.
        /// </summary>
        /// <param name="commands">The commands to subscribe</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="unsubscribeCallback">A callback executed after failed unsubscriptions</param>
        public void Unsubscribe(string[] commands, IWorkflowDataContext context, Action<IWorkflowDataContext> unsubscribeCallback = null)
        {
            if (!commands.Any())
            {
                return;
            }

            bool ManageUnsubscribeResult(bool isSuccess, int retryCount)
            {
                // retryCount is ignored for unsubscription.
                var result = this.ManageUnsubscribeResult(context, isSuccess);
                if (!result)
                {
                    // The callback fires only when a retry is requested, which means the context
                    // is defined and inactive.
                    unsubscribeCallback?.Invoke(context);
                }

                return result;
            }

            var subscriptionArguments = new UnsubscribeArguments(commands, ManageUnsubscribeResult);
            NotificationClient.UnsubscribeAsync(subscriptionArguments);
        }

        /// <summary>
        /// Unsubscribes a workflow command for a specific context. If context is defined, subscribe normally in case of failure.
        /// </summary>
        /// <param name="command">The command to unsubscribe</param>
        /// <param name="context">The workflow data context</param>
        public void Unsubscribe(ReceiveWorkflowCommand command, IWorkflowDataContext context)
        {
            bool ManageUnsubscribeResult(bool isSuccess, int retryCount)
            {
                return this.ManageUnsubscribeResult(context, isSuccess);
            }

            var subscriptionArguments = new UnsubscribeArguments(command.ToString(context), ManageUnsubscribeResult);
            NotificationClient.UnsubscribeAsync(subscriptionArguments);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Logs an exception.
        /// </summary>
        /// <param name="exception">The exception</param>
        private void LogException(Exception exception)
        {
            ApplicationLogger.LogError(exception, ErrorCode.Exception, UserContextManager.Current);
        }

        /// <summary>
        /// Verifies if the thread cultures are the same as the default thread cultures. If they are not, updates the current thread cultures.
        /// </summary>
        private static void VerifyAnUpdateCultureInfo()
        {
            // Verify if the culture are the same to not do unnessary calculation
            if (CultureInfo.DefaultThreadCurrentUICulture != null && CultureInfo.CurrentUICulture.Name != CultureInfo.DefaultThreadCurrentUICulture.Name)
            {
                CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture;
            }

            if (CultureInfo.DefaultThreadCurrentCulture != null && CultureInfo.CurrentCulture.Name != CultureInfo.DefaultThreadCurrentCulture.Name)
            {
                CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture;
            }
        }

        /// <summary>
        /// Manages a workflow subscription result.
        /// </summary>
        /// <param name="context">The workflow data context related to the subscription</param>
        /// <param name="isSuccess">The boolean indicating whether the subscription succeed</param>
        /// <param name="retryCount">The retry count</param>
        private bool ManageSubscribeResult(IWorkflowDataContext context, bool isSuccess, int retryCount)
        {
            // Subscription results arrive on notification threads, so the cultures are restored
            // here as well.
            VerifyAnUpdateCultureInfo();

            // Only the first failure (retryCount 0) is logged, so repeated retries do not flood
            // the log.
            if (!isSuccess && retryCount == 0)
            {
                LogException(new TimeoutException("Can't achieve subscription of the workflow."));
            }

            // Retry a failed subscription only when context is not defined or still active
            return !isSuccess && (context == null || context.ContextStatus == WorkflowDataContextStatus.Active);
        }

        /// <summary>
        /// Manages a workflow unsubscription result.
        /// </summary>
        /// <param name="context">The workflow data context related to the subscription</param>
        /// <param name="isSuccess">The boolean indicating whether the subscription succeed</param>
        private bool ManageUnsubscribeResult(IWorkflowDataContext context, bool isSuccess)
        {
            // Retry a failed unsubscription only when context is defined and inactive
            return !isSuccess && context != null && context.ContextStatus == WorkflowDataContextStatus.Inactive;
        }

        /// <summary>
        /// Logs an error.
        /// </summary>
        /// <param name="error">The exception</param>
        private void LogException(NotificationError error)
        {
            ApplicationLogger.LogError(error.Exception, ErrorCode.Exception, UserContextManager.Current);
        }
        #endregion

        #region SendWorkflow
        /// <summary>
        /// Creates the specified workflow.
        /// </summary>
        /// <param name="workflowToCreate">The workflow to create</param>
        /// <param name="creationMethodToCall">The method to call if creation succeeds</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier</param>
        /// <param name="parameters">The workflow parameters</param>
        public void Create(IWorkflowDataContext workflowToCreate, Action<bool, IWorkflowDataContext> creationMethodToCall, WorkflowMasterIdentifier masterWorkflowIdentifier, IEnumerable<WorkflowParameter> parameters)
        {
            var command = new SendWorkflowCommand(SendWorkflowCommandType.Create);
            var dataContract = GetCreateInstanceDataContract(workflowToCreate, masterWorkflowIdentifier, parameters);
            WorkflowItem createdWorkflowItem = null;

            var creationSucceeded = false;
            // Both callbacks write to locals that are read straight after this call. That only
            // works because SendWcf completes the call before returning. If any path invoked them
            // later, creationSucceeded would still read false.
            Send(true, command, workflowToCreate, dataContract, success => creationSucceeded = success, (WorkflowItem workflowItem) => createdWorkflowItem = workflowItem);
            // Success alone does not imply an item. If the response had null Data,
            // createdWorkflowItem stays null and the callback below receives false while still
            // getting the context.
            if (creationSucceeded)
            {
                RefreshWorkflowDataContext(workflowToCreate, createdWorkflowItem);
                // When a follow-up action type is requested, the creation callback is not invoked
                // at all on success. Only the failure branch calls it in that case.
                if (workflowToCreate.RequestedActionWorkflowType == WorkflowType.Unknown)
                {
                    creationMethodToCall(createdWorkflowItem != null, workflowToCreate);
                }
            }
            else
            {
                // Creation failed
                creationMethodToCall(false, null);
            }
        }

        /// <summary>
        /// Creates the specified workflow with stash.
        /// </summary>
        /// <param name="workflowToCreate">The workflow to create</param>
        /// <param name="creationMethodToCall">The method to call if creation succeeds</param>
        /// <param name="creationFailedMethodToCall">The method to call if creation fails</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier</param>
        /// <param name="parameters">The workflow parameters</param>
        public void CreateWithStash(IWorkflowDataContext workflowToCreate, Action<bool, IWorkflowDataContext> creationMethodToCall, Action<IWorkflowDataContext> creationFailedMethodToCall, WorkflowMasterIdentifier masterWorkflowIdentifier, IEnumerable<WorkflowParameter> parameters)
        {
            var command = new SendWorkflowCommand(SendWorkflowCommandType.CreateWithStash);
            var dataContract = GetCreateInstanceDataContract(workflowToCreate, masterWorkflowIdentifier, parameters);

            var creationSucceeded = false;
            Exception exception = null;
            WorkflowItemWithStash createdWorkflowItemWithStash = null;
            Send(true, command, workflowToCreate, dataContract, success => creationSucceeded = success, (WorkflowItemWithStash workflowItem) => createdWorkflowItemWithStash = workflowItem, e => exception = e);
            // Both conditions are needed: the transport can report success while the service
            // returned no data, and that falls through to the failure path.
            if (creationSucceeded && createdWorkflowItemWithStash != null)
            {
                if (createdWorkflowItemWithStash.Stash != null)
                {
                    workflowToCreate.BuildAllStash(createdWorkflowItemWithStash.Stash);
                }

                // When the returned item has a Null state, it takes the key of the local context
                // so the refresh below does not clear the key.
                if (createdWorkflowItemWithStash.ItemData != null && createdWorkflowItemWithStash.ItemData.State == WorkflowState.Null)
                {
                    createdWorkflowItemWithStash.ItemData.Key = workflowToCreate.Key;
                }

                RefreshWorkflowDataContext(workflowToCreate, createdWorkflowItemWithStash.ItemData);
                creationMethodToCall(createdWorkflowItemWithStash.ItemData != null, workflowToCreate);
                return;
            }

            // A thrown exception triggers creationFailedMethodToCall and then also
            // creationMethodToCall(false, null). Callers receive both callbacks for one failure.
            if (exception != null)
            {
                creationFailedMethodToCall(workflowToCreate);
            }

            // Creation failed
            creationMethodToCall(false, null);
        }

        /// <summary>
        /// Gets the create instance data contract.
        /// </summary>
        /// <param name="workflowToCreate">The workflow to create</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier</param>
        /// <param name="parameters">The workflow parameters</param>
        private static WorkflowInstanceDataContract<CreateWorkflowDataContract> GetCreateInstanceDataContract(IWorkflowDataContext workflowToCreate, WorkflowMasterIdentifier masterWorkflowIdentifier, IEnumerable<WorkflowParameter> parameters)
        {
            var dataContract = new WorkflowInstanceDataContract<CreateWorkflowDataContract>
            {
                InstanceId = workflowToCreate.InstanceId,
                Data = new CreateWorkflowDataContract
                {
                    InstanceId = workflowToCreate.InstanceId,
                    Type = workflowToCreate.WorkflowType,
                    Parameters = parameters,
                    MasterUniqueId = masterWorkflowIdentifier?.MasterInstanceId ?? Guid.Empty
                }
            };

            dataContract.SetMasterInstanceIdentifier(masterWorkflowIdentifier);
            return dataContract;
        }

        /// <summary>
        /// Refreshes the workflow data context.
        /// </summary>
        /// <param name="workflowToCreate">The workflow to create</param>
        /// <param name="createdWorkflowItem">The created workflow item</param>
        private static void RefreshWorkflowDataContext(IWorkflowDataContext workflowToCreate, WorkflowItem createdWorkflowItem)
        {
            // DataContext should be refreshed (means data are loaded) when :
            // - Creation succeeded
            // - Parent type is one of the loadable workflow types
            var parentTypeMustBeRefreshed = createdWorkflowItem?.Type == WorkflowType.Customer ||
                createdWorkflowItem?.Type == WorkflowType.Item ||
                createdWorkflowItem?.Type == WorkflowType.Tray ||
                createdWorkflowItem?.Type == WorkflowType.Order ||
                createdWorkflowItem?.Type == WorkflowType.Prescription ||
                createdWorkflowItem?.Type == WorkflowType.Batch;
            // The second argument is true only for a non-null item whose type is one of the
            // loadable types listed above. A null item still reaches Refresh, with false.
            workflowToCreate.Refresh(createdWorkflowItem, createdWorkflowItem != null && parentTypeMustBeRefreshed);
        }

        /// <summary>
        /// Sets the active workflow.
        /// </summary>
        /// <param name="activeWorkflowParams">Useful parameters</param>
        /// <param name="activationCallback">The callback executed at the end of the set active process</param>
        /// <param name="exceptionCallback">The exception callback</param>
        public void SetActiveWorkflow(IActiveWorkflowParams activeWorkflowParams, Action<IActiveWorkflowParams> activationCallback = null, Action<Exception> exceptionCallback = null)
        {
            var command = new SendWorkflowCommand(SendWorkflowCommandType.SetActiveWorkflow);
            var dataContract = new SetActiveWorkflowDataContract
                {
                    Data = activeWorkflowParams.OldWorkflow != null ? new WorkflowInstanceDataContract() : null
                };
            // NewWorkflow is dereferenced here without a null check, so a null NewWorkflow throws
            // before anything is sent. The response handler checks it with ?. anyway.
            activeWorkflowParams.NewWorkflow.AssignInstanceAndStashVersion(dataContract);
            if (dataContract.Data != null)
            {
                activeWorkflowParams.OldWorkflow.AssignInstanceIdentifier(dataContract.Data);
            }

            // This overload runs synchronously with a null context, so SetInstanceIdentifier is
            // skipped. The identifiers were assigned explicitly just above.
            Send<SetActiveWorkflowDataContract, WorkflowDataCollectionDataContract>(command, null, dataContract, collection =>
            {
                activeWorkflowParams.NewWorkflow?.BuildAllStash(collection);
                activationCallback?.Invoke(activeWorkflowParams);
            }, exceptionCallback);
        }
        #endregion

        #region Send Revamp
        /// <summary>
        /// Creates the specified workflow batch.
        /// </summary>
        /// <param name="workflowType">The batch workflow type</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier, must be a workflow object with the Master field filled</param>
        /// <param name="setFirstActiveWorkflow">Specifies whether to set the first active workflow</param>
        /// <param name="parameters">The parameters of the batch workflow creation</param>
        /// <param name="creationMethodToCall">The callback method to call at the end of the process (boolean parameter indicating whether it succeeded)</param>
        public void CreateBatch(WorkflowType workflowType, WorkflowMasterIdentifier masterWorkflowIdentifier, bool setFirstActiveWorkflow, IEnumerable<WorkflowParameter> parameters, Action<bool> creationMethodToCall = null)
        {
            // A single creation gets a fresh instance id. With setFirstActiveWorkflow that one
            // entry gets CreateFlags.
            CreateBatch(workflowType, masterWorkflowIdentifier, setFirstActiveWorkflow, new List<KeyValuePair<Guid, IEnumerable<WorkflowParameter>>> { new KeyValuePair<Guid, IEnumerable<WorkflowParameter>>(Guid.NewGuid(), parameters) }, creationMethodToCall);
        }

        /// <summary>
        /// Creates the specified workflow batch.
        /// </summary>
        /// <param name="workflowType">The batch workflow type</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier, must be a workflow object with the Master field filled</param>
        /// <param name="setFirstActiveWorkflow">Specifies whether to set the first active workflow</param>
        /// <param name="parameters">The parameters of the batch workflow creation</param>
        /// <param name="creationMethodToCall">The callback method to call at the end of the process (boolean parameter indicating whether it succeeded)</param>
        public void CreateBatch(WorkflowType workflowType, WorkflowMasterIdentifier masterWorkflowIdentifier, bool setFirstActiveWorkflow, IEnumerable<KeyValuePair<Guid, IEnumerable<WorkflowParameter>>> parameters, Action<bool> creationMethodToCall = null)
        {
            var index = 0;
            var wrappedDataContract = new WorkflowInstanceDataContract<List<CreateWorkflowDataContract>>
            {
                Data = parameters.Select(param => new CreateWorkflowDataContract
                    {
                        InstanceId = param.Key,
                        Type = workflowType,
                        Parameters = param.Value,
                        MasterUniqueId = masterWorkflowIdentifier?.MasterInstanceId ?? Guid.Empty,
                        CreationOptions = setFirstActiveWorkflow && ++index == 1 ? CreationOptions.CreateFlags : CreationOptions.None
                    }).ToList()
            };
            wrappedDataContract.SetMasterInstanceIdentifier(masterWorkflowIdentifier);
            
            // Cannot use Send method directly, need to call the send asynchronously because of communication timeout
            // when a batch tray is put at the response line at the same time we do the creation
            TaskManager.StartNew<TaskParameter<Tuple<WorkflowInstanceDataContract<List<CreateWorkflowDataContract>>, Action<bool>>>>(param =>
            {
                const bool synchronous = false;
                var command = new SendWorkflowCommand(SendWorkflowCommandType.CreateBatch);
                // Send is called with synchronous false and a null context, so no instance
                // identifier is stamped on the batch payload here. Failures reach the callback as
                // false through communicationStatus.
                Send<WorkflowInstanceDataContract<List<CreateWorkflowDataContract>>, WorkflowItem>(synchronous, command, null, param.Data.Item1, status =>
                {
                    param.Data.Item2?.Invoke(status);
                });
            }, new TaskParameter<Tuple<WorkflowInstanceDataContract<List<CreateWorkflowDataContract>>, Action<bool>>>(new Tuple<WorkflowInstanceDataContract<List<CreateWorkflowDataContract>>, Action<bool>>(wrappedDataContract, creationMethodToCall)));
        }

        /// <summary>
        /// Clears the workflow in parameter.
        /// </summary>
        /// <param name="workflowInstanceDataContract">The workflow to clear</param>
        public void Cancel(WorkflowInstanceDataContract workflowInstanceDataContract)
        {
            var command = new SendWorkflowCommand(SendWorkflowCommandType.Cancel);

            try
            {
                // The status callback is empty and no response method is given. The return value
                // of SendWcf is ignored, so a Cancel that is not recognized is silent.
                SendWcf<WorkflowInstanceDataContract, Action<bool>>(command, workflowInstanceDataContract, status =>
                {
                }, null);
            }
            catch (Exception e)
            {
                // Cancel swallows every exception. Only non-InvalidOperationException failures are
                // logged, with a null context.
                if (!(e is InvalidOperationException))
                {
                    LogException(new SendWCFException(command, null, e));
                }
            }
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <param name="command">The workflow command</param>
        /// <param name="context">The workflow data context</param>
        public bool Send(SendWorkflowCommand command, IWorkflowDataContext context)
        {
            return Send(command, context, new WorkflowInstanceDataContract());
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type to send</typeparam>
        /// <param name="command">The workflow command</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="dataToSend">The data to send</param>
        public bool Send<TType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend) where TType : WorkflowInstanceDataContract
        {
            return Send<TType, object>(command, context, dataToSend);
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type to send</typeparam>
        /// <typeparam name="TResponseType">The type of the response</typeparam>
        /// <param name="command">The workflow command</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="dataToSend">The data to send</param>
        /// <param name="responseMethod">The method to call at the end of the request with the responded item</param>
        /// <param name="exceptionCallback">The callback collecting the exception returned</param>
        public bool Send<TType, TResponseType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend, Action<TResponseType> responseMethod = null, Action<Exception> exceptionCallback = null) where TType : WorkflowInstanceDataContract where TResponseType : class
        {
            var result = false;
            // The synchronous form sets result through the status callback before returning. This
            // overload therefore returns true only when SendWcf completed a known command. An
            // unknown command or a payload of the wrong type returns false from SendWcf without
            // calling the status, so result stays false.
            Send<TType, TResponseType>(true, command, context, dataToSend, status => result = status, responseMethod, exceptionCallback);
            return result;
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <param name="command">The workflow command</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="communicationStatus">A method collecting the status of the communication</param>
        public void Send(SendWorkflowCommand command, IWorkflowDataContext context, Action<bool> communicationStatus)
        {
            Send(command, context, new WorkflowInstanceDataContract(), communicationStatus);
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type to send</typeparam>
        /// <param name="command">The workflow command</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="dataToSend">The data to send</param>
        /// <param name="communicationStatus">A method collecting the status of the communication</param>
        public void Send<TType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend, Action<bool> communicationStatus) where TType : WorkflowInstanceDataContract
        {
            Send<TType, object>(command, context, dataToSend, communicationStatus);
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type to send</typeparam>
        /// <typeparam name="TResponseType">The type of the response</typeparam>
        /// <param name="command">The workflow command</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="dataToSend">The data to send</param>
        /// <param name="communicationStatus">A method collecting the status of the communication</param>
        /// <param name="responseMethod">The method to call at the end of the request with the responded item</param>
        public void Send<TType, TResponseType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend, Action<bool> communicationStatus, Action<TResponseType> responseMethod = null) where TType : WorkflowInstanceDataContract where TResponseType : class
        {
            // The synchronous flag is passed through, but SendWcf does not read it. The call
            // itself blocks either way.
            Send(false, command, context, dataToSend, communicationStatus, responseMethod);
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type to send</typeparam>
        /// <typeparam name="TResponseType">The type of the response</typeparam>
        /// <param name="synchronous">Boolean indicating if the call is synchronous</param>
        /// <param name="command">The workflow command</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="dataToSend">The data to send</param>
        /// <param name="communicationStatus">A method collecting the status of the communication</param>
        /// <param name="responseMethod">The method to call at the end of the request with the responded item</param>
        /// <param name="exceptionCallback">The callback collecting the exception returned</param>
        private void Send<TType, TResponseType>(bool synchronous, SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend, Action<bool> communicationStatus, Action<TResponseType> responseMethod = null, Action<Exception> exceptionCallback = null) where TType : WorkflowInstanceDataContract where TResponseType : class
        {
            try
            {
                // The context stamps its instance identifier into the payload before the call. A
                // null context leaves whatever identifier the payload already carries.
                context?.SetInstanceIdentifier(dataToSend);
                SendWcf(command, dataToSend, communicationStatus, responseMethod);
            }
            catch (Exception e)
            {
                // communicationStatus is invoked unconditionally here, so callers must pass a
                // non-null status action. The public overloads always supply one.
                communicationStatus(false);

                // Cancellations and InvalidOperationException are reported through the status and
                // exception callbacks but not logged. Every other exception type is logged with
                // the command and context.
                if (!(e is TaskCanceledException) && !(e is InvalidOperationException))
                {
                    LogException(new SendWCFException(command, context, e));
                }

                // The exception callback runs after the status callback. Callers that read both,
                // such as CreateWithStash, see the status first.
                exceptionCallback?.Invoke(e);
            }
        }

        /// <summary>
        /// Sends the a workflow command.
        /// </summary>
        /// <typeparam name="TType">The type to send</typeparam>
        /// <typeparam name="TResponseType">The type of the response</typeparam>
        /// <param name="command">The workflow command</param>
        /// <param name="dataToSend">The data to send</param>
        /// <param name="communicationStatus">A method collecting the status of the communication</param>
        /// <param name="responseMethod">The method to call at the end of the request with the responded item</param>
        private bool SendWcf<TType, TResponseType>(SendWorkflowCommand command, TType dataToSend, Action<bool> communicationStatus, Action<TResponseType> responseMethod = null) where TType : WorkflowInstanceDataContract where TResponseType : class
        {
            // The command log is controlled by an application setting. When enabled, every command
            // is written with its instance id before dispatch, whether or not the dispatch later
            // succeeds.
            if (Infrastructure.Common.Properties.Settings.Default.EnableWFCommandLog)
            {
                SetOwnerLog.Write($"WF {command.Command} InstanceId: {dataToSend.InstanceId}");
            }

            // Each case resolves the service from the container per call rather than caching it,
            // so registration changes in the container take effect on the next command.
            switch (command.Command)
            {
                case SendWorkflowCommandType.SetOwner:
                    {
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.SetOwner(dataToSend);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.SetObserver:
                    {
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.SetObserver(dataToSend);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.ReleaseObserverAndOwner:
                    {
                        // Release, release-observer and kick go through the simple client only
                        // while the user context is active. Otherwise they fall back to the full
                        // workflow service with the base contract type.
                        if (ServiceLocator.Current.GetInstance<IUserContextSensitive>().IsActive)
                        {
                            var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                            service.ReleaseObserverAndOwner(dataToSend);
                        }
                        else
                        {
                            var service = UnityContainerExtensions.Resolve<IWorkflowService>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                            service.ReleaseObserverAndOwner((WorkflowInstanceDataContract)dataToSend);
                        }

                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.ReleaseObserver:
                    {
                        if (ServiceLocator.Current.GetInstance<IUserContextSensitive>().IsActive)
                        {
                            var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                            service.ReleaseObserverUser(dataToSend);
                        }
                        else
                        {
                            var service = UnityContainerExtensions.Resolve<IWorkflowService>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                            service.ReleaseObserverUser((WorkflowInstanceDataContract)dataToSend);
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.KickUser:
                    {
                        if (ServiceLocator.Current.GetInstance<IUserContextSensitive>().IsActive)
                        {
                            var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                            service.KickUser(dataToSend);
                        }
                        else
                        {
                            var service = UnityContainerExtensions.Resolve<IWorkflowService>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                            service.KickUser((WorkflowInstanceDataContract)dataToSend);
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.GetActiveRequests:
                    {
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.GetActiveRequests(dataToSend);
                        responseMethod?.Invoke(response as TResponseType);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.Cancel:
                    {
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.Cancel(dataToSend);
                        responseMethod?.Invoke(response as TResponseType);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.ManageNotification:
                    {
                        var notification = dataToSend as WorkflowInstanceDataContract<WorkflowManageNotificationRequest>;
                        // A payload of the wrong generic type returns false without calling
                        // communicationStatus. The synchronous wrapper then reports false, and an
                        // asynchronous caller gets no status callback at all.
                        if (notification == null)
                        {
                            return false;
                        }

                        var wrappedDataToSend = CreateWorkflowJsonDataContract(notification);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.ManageNotification(wrappedDataToSend);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.ManageBatchNotifications:
                    {
                        var notification = dataToSend as WorkflowInstanceDataContract<List<WorkflowManageNotificationRequest>>;
                        if (notification == null)
                        {
                            return false;
                        }

                        var wrappedDataToSend = CreateWorkflowJsonDataContract(notification);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.ManageBatchNotifications(wrappedDataToSend);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.GetNotifications:
                    {
                        if (!(dataToSend is WorkflowInstanceDataContract<WorkflowGetNotifications>))
                        {
                            return false;
                        }

                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.GetNotifications(dataToSend as WorkflowInstanceDataContract<WorkflowGetNotifications>);
                        // The callback runs only when there is response data. A caller waiting on
                        // responseMethod gets nothing for an empty reply, though the status is
                        // still true.
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.Create:
                    {
                        var wrappedDataToSend = dataToSend as WorkflowInstanceDataContract<CreateWorkflowDataContract>;
                        if (wrappedDataToSend == null)
                        {
                            return false;
                        }

                        var wrappedDataToSendJson = CreateWorkflowJsonDataContract(wrappedDataToSend);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.Create(wrappedDataToSendJson);
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.CreateWithStash:
                    {
                        var wrappedDataToSend = dataToSend as WorkflowInstanceDataContract<CreateWorkflowDataContract>;
                        if (wrappedDataToSend == null)
                        {
                            return false;
                        }

                        // The XOR toggles the flag rather than setting it, so a caller that
                        // already set FillPersistentIdentifiersWithEmptyInstances gets it cleared.
                        // The payload object is changed in place, so the caller's data contract
                        // keeps the toggled value after the call.
                        wrappedDataToSend.Data.CreationOptions ^= CreationOptions.FillPersistentIdentifiersWithEmptyInstances;
                        var wrappedDataToSendJson = CreateWorkflowJsonDataContract(wrappedDataToSend);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.Create(wrappedDataToSendJson);
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.CreateBatch:
                    {
                        var wrappedDataToSend = dataToSend as WorkflowInstanceDataContract<List<CreateWorkflowDataContract>>;
                        if (wrappedDataToSend == null)
                        {
                            return false;
                        }

                        var wrappedDataToSendJson = CreateWorkflowJsonDataContract(wrappedDataToSend);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.CreateBatch(wrappedDataToSendJson);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.Exit:
                    {
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.Exit(dataToSend);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.SetData:
                    {
                        var submit = dataToSend as WorkflowSubmitDataContract;
                        if (submit == null)
                        {
                            return false;
                        }

                        var wrappedDataToSend = CreateWorkflowJsonDataContract(submit);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.SetData(wrappedDataToSend);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.RetrieveStashes:
                    {
                        if (!(dataToSend is WorkflowInstanceDataContract<Dictionary<Guid, string>>))
                        {
                            return false;
                        }

                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.RetrieveStashes(dataToSend as WorkflowInstanceDataContract<Dictionary<Guid, string>>);
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.RetrieveAllStash:
                    {
                        if (!(dataToSend is WorkflowInstanceDataContract<StashVersion>))
                        {
                            return false;
                        }

                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.RetrieveAllStash(dataToSend as WorkflowInstanceDataContract<StashVersion>);
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }

                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.RetrieveAllContext:
                    {
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.RetrieveAllContext(dataToSend);
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.Kill:
                    {
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        service.Kill(dataToSend);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.List:
                    {
                        var withPortableDevice = false;
                        // Any payload that is not a WorkflowInstanceDataContract of bool lists
                        // without portable devices. The null check is implied by the is test.
                        if (dataToSend != null && dataToSend is WorkflowInstanceDataContract<bool>)
                        {
                            withPortableDevice = (dataToSend as WorkflowInstanceDataContract<bool>).Data;
                        }

                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.GetList(withPortableDevice);
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.Stash:
                    {
                        if (!(dataToSend is WorkflowDataDataContract))
                        {
                            return false;
                        }

                        var wrappedDataToSend = CreateWorkflowJsonDataContract(dataToSend as WorkflowDataDataContract);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.Stash(wrappedDataToSend);
                        // Stash and StashAll pass the raw service response through an as-cast. A
                        // response type that does not match yields null rather than an exception.
                        responseMethod?.Invoke(response as TResponseType);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.StashAll:
                    {
                        if (!(dataToSend is WorkflowDataCollectionDataContract))
                        {
                            return false;
                        }

                        var wrappedDataToSend = CreateWorkflowJsonDataContract(dataToSend as WorkflowDataCollectionDataContract);
                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.StashAll(wrappedDataToSend);
                        responseMethod?.Invoke(response as TResponseType);
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.RetrieveStash:
                    {
                        if (!(dataToSend is WorkflowInstanceDataContract<string>))
                        {
                            return false;
                        }

                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.RetrieveStash(dataToSend as WorkflowInstanceDataContract<string>);
                        if (responseMethod != null && response != null && response.Data != null)
                        {
                            responseMethod(DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        }
                        communicationStatus(true);
                        return true;
                    }
                case SendWorkflowCommandType.SetActiveWorkflow:
                    {
                        if (!(dataToSend is SetActiveWorkflowDataContract))
                        {
                            return false;
                        }

                        var service = UnityContainerExtensions.Resolve<IWorkflowServiceSimpleClient>(ServiceLocator.Current.GetInstance<IUnityContainer>());
                        var response = service.SetActiveWorkflow(dataToSend as SetActiveWorkflowDataContract);
                        // A null or empty response reaches the callback as default, which is null
                        // for the reference type. Callers such as SetActiveWorkflow then run
                        // BuildAllStash with null.
                        responseMethod?.Invoke(response == null || response.IsDataNull() ? default : DataContractJsonSerializerHelper.Deserialize<TResponseType>(response.Data));
                        communicationStatus(true);
                        return true;
                    }
                default:
                    {
                        // Unknown commands return false without touching communicationStatus.
                        return false;
                    }
            }
        }

        /// <summary>
        /// Creates the workflow json data contract.
        /// </summary>
        /// <param name="dataToSend">The dataToSend</param>
        private WorkflowJsonDataContract CreateWorkflowJsonDataContract(WorkflowDataCollectionDataContract dataToSend)
        {
            // The same object serves as the constructor argument and as the serialized payload.
            return new WorkflowJsonDataContract(dataToSend)
            {
                Data = DataContractJsonSerializerHelper.Serialize(dataToSend)
            };
        }

        /// <summary>
        /// Creates the workflow json data contract.
        /// </summary>
        /// <param name="dataToSend">The dataToSend</param>
        private static WorkflowJsonDataContract CreateWorkflowJsonDataContract(WorkflowDataDataContract dataToSend)
        {
            return new WorkflowJsonDataContract(dataToSend)
            {
                Data = DataContractJsonSerializerHelper.Serialize(dataToSend)
            };
        }

        /// <summary>
        /// Creates the workflow json data contract.
        /// </summary>
        /// <param name="dataToSend">The dataToSend</param>
        private static WorkflowJsonDataContract CreateWorkflowJsonDataContract(WorkflowSubmitDataContract dataToSend)
        {
            return new WorkflowJsonDataContract(dataToSend)
            {
                Data = DataContractJsonSerializerHelper.Serialize(dataToSend)
            };
        }

        /// <summary>
        /// Creates the workflow json data contract.
        /// </summary>
        /// <param name="dataToSend">The dataToSend</param>
        private static WorkflowJsonDataContract CreateWorkflowJsonDataContract(WorkflowInstanceDataContract<List<CreateWorkflowDataContract>> dataToSend)
        {
            // The list and single variants serialize only Data into the JSON field. The
            // collection, data and submit variants serialize the whole contract.
            var wrappedDataToSend = new WorkflowJsonDataContract(dataToSend)
            {
                Data = DataContractJsonSerializerHelper.Serialize(dataToSend.Data)
            };

            return wrappedDataToSend;
        }

        /// <summary>
        /// Creates the workflow json data contract.
        /// </summary>
        /// <param name="dataToSend">The dataToSend</param>
        private static WorkflowJsonDataContract CreateWorkflowJsonDataContract(WorkflowInstanceDataContract<CreateWorkflowDataContract> dataToSend)
        {
            var wrappedDataToSend = new WorkflowJsonDataContract(dataToSend)
            {
                Data = DataContractJsonSerializerHelper.Serialize(dataToSend.Data)
            };

            return wrappedDataToSend;
        }

        /// <summary>
        /// Creates the workflow json data contract.
        /// </summary>
        /// <param name="dataToSend">The dataToSend</param>
        private static WorkflowJsonDataContract CreateWorkflowJsonDataContract(WorkflowInstanceDataContract<List<WorkflowManageNotificationRequest>> dataToSend)
        {
            var wrappedDataToSend = new WorkflowJsonDataContract(dataToSend)
            {
                Data = DataContractJsonSerializerHelper.Serialize(dataToSend.Data)
            };
            return wrappedDataToSend;
        }

        /// <summary>
        /// Creates the workflow json data contract.
        /// </summary>
        /// <param name="dataToSend">The dataToSend</param>
        private static WorkflowJsonDataContract CreateWorkflowJsonDataContract(WorkflowInstanceDataContract<WorkflowManageNotificationRequest> dataToSend)
        {
            var wrappedDataToSend = new WorkflowJsonDataContract(dataToSend)
            {
                Data = DataContractJsonSerializerHelper.Serialize(dataToSend.Data)
            };
            return wrappedDataToSend;
        }
        #endregion

        #region SendToAll
        /// <summary>
        /// Sends the workflow command to all listeners subscribed to the same channel.
        /// </summary>
        /// <typeparam name="TType">The type to send</typeparam>
        /// <param name="channel">The channel</param>
        /// <param name="context">The workflow data context</param>
        /// <param name="dataToSend">The data to send</param>
        /// <param name="communicationStatus">A method collecting the status of the communication</param>
        public void Publish<TType>(string channel, IWorkflowDataContext context, TType dataToSend, Action<bool> communicationStatus = null) where TType : WorkflowInstanceDataContract
        {
            try
            {
                context?.SetInstanceIdentifier(dataToSend);

                var publishArguments = new PublishArguments<TType>(channel, dataToSend)
                {
                    Synchronous = true,
                    FailureCallback = ex =>
                    {
                        LogException(new Exception($"Send {channel}: {ex}"));
                        communicationStatus?.Invoke(false);
                    },
                    SuccessCallback = args =>
                    {
                        // A throwing status callback is logged here instead of propagating into
                        // the notification client.
                        ExecuteSuccess(() =>
                        {
                            communicationStatus?.Invoke(true);
                        });
                    }
                };

                NotificationClient.Publish(publishArguments);
            }
            catch (Exception e)
            {
                // Exceptions from SetInstanceIdentifier or Publish are logged only.
                // communicationStatus is not called.
                LogException(e);
            }
        }
        #endregion

        /// <summary>
        /// Executes a success callback.
        /// </summary>
        private void ExecuteSuccess(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }
    }
}

/*
 * Keeps the client-side state of one workflow instance: a WorkflowItem snapshot (state, flags,
 * tags, keys, milestones, notifications) and a concurrent map of named request payloads, each
 * tagged with a StashVersion. Data comes in through RefreshRequestData, RetrieveStash and
 * BuildAllStash; RefreshRequestData and BuildAllStash keep a newer version over an older one. Data
 * goes out through Stash, StashAll and SetData, which send payloads through the Sender proxy and
 * record the returned version in LastStashVersion and RetrieveAllStashVersion. RetrieveAllStash
 * clears an initialized marker that BuildAllStash sets again, and RefreshRequestData advances
 * LastStashVersion only while that marker is set. Edits to the notification list share one lock.
 */
#region Using Directives

using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.Common.Thread;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Unity.Utility;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Common.Exception;

#endregion Using Directives

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Abstract base for a workflow data context; derived types supply the proxy factory and either
    /// an existing WorkflowItem or a new instance. Ordering through IComparable is by InstanceId.
    /// </summary>
    public abstract class WorkflowDataContextBase : IWorkflowDataContext, IComparable
    {
        #region Attributes

        /// <summary>
        /// Built by the private constructor over a Lazy wrapper of the consultation client proxy
        /// and exposed to derived classes; this class only creates it.
        /// </summary>
        protected WorkflowRequestCollection WorkflowRequestCollection;
        /// <summary>
        /// Snapshot of the workflow as the server reports it. While it is null, most properties
        /// fall back to defaults such as Guid.Empty, WorkflowState.Undefined,
        /// WorkflowType.NeverHappen or null. Refresh can replace the whole object.
        /// </summary>
        protected WorkflowItem WorkflowItem;

        /// <summary>
        /// Keyed by request name. The values are mutable RequestData objects, so some paths
        /// (InitializeRequestData, TryAddRequestData, RefreshRequestData, StashAllCallback) change
        /// an existing entry in place instead of storing a new one.
        /// </summary>
        protected readonly ConcurrentDictionary<string, RequestData> RequestDataCollection;
        /// <summary>
        /// Taken by AddNotification, RemoveNotification, RemoveAllNotifications,
        /// GetSafeNotifications and ImmutableNotifications around their work on the notification
        /// list.
        /// </summary>
        private readonly object _notificationLock = new object();
        /// <summary>
        /// Static, so one writer serves every context; each entry is tagged with the writing
        /// context's InstanceId.
        /// </summary>
        private static readonly WorkflowRequestLogWritter WorkflowequestLog = new WorkflowRequestLogWritter();

        /// <summary>
        /// Backs LastStashVersion, the version sent with SetData and raised by refreshes and stash
        /// responses.
        /// </summary>
        private StashVersion _stashVersion;
        /// <summary>
        /// Backs RetrieveAllStashVersion, the baseline sent with the next RetrieveAllStash and with
        /// SetActiveWorkflowInstanceAndVersion. Only BuildAllStash, Stash and StashAllCallback
        /// change it.
        /// </summary>
        private StashVersion _retrieveAllStashVersion;
        /// <summary>
        /// Zero while a RetrieveAllStash is waiting for BuildAllStash, nonzero otherwise. It starts
        /// at 1, so a new context counts as initialized before any full retrieve.
        /// </summary>
        private int _stashInitialized;

        #endregion Attributes

        #region Read Only Properties

        /// <summary>
        /// Needs both server names to be non-empty; string.Equals(string) compares ordinally and is
        /// case-sensitive. A null contract or a missing WorkflowItem gives false.
        /// </summary>
        public bool IsSameWorkflowServer(WorkflowStartedDataContract workflowStartedDataContract)
        {
            return (workflowStartedDataContract != null && !string.IsNullOrEmpty(workflowStartedDataContract.WorkflowServer) && WorkflowItem != null &&
                    !string.IsNullOrEmpty(WorkflowItem.WorkflowServerHost) && workflowStartedDataContract.WorkflowServer.Equals(WorkflowItem.WorkflowServerHost));
        }

        /// <summary>
        /// Builds one tab-separated line per request event; Second holds the replacing version when
        /// there is one.
        /// </summary>
        protected void LogWorkflowRequest(string method, string requestName, Pair<StashVersion, StashVersion> versionPair)
        {
            // Logging is off unless the EnableWorkflowRequestLog setting is true, so nothing below
            // runs by default.
            if (!Common.Properties.Settings.Default.EnableWorkflowRequestLog)
            {
                return;
            }

            // The method name is left-aligned and padded to 18 characters. The (object) cast lets
            // ?? print "--" when the first version is null, for example "RetrieveStash … Version
            // --".
            var logMessage = new System.Text.StringBuilder(string.Format("\t{0, -18}\t\t{1}\t\tVersion {2}", method, requestName, (object)versionPair.First ?? "--"));

            // The "New version" part is appended only when a replacing version was supplied.
            if (versionPair.Second != null)
            {
                logMessage.AppendFormat("\tNew version {0}", versionPair.Second);
            }
            
            WorkflowequestLog.Write(InstanceId, logMessage.ToString());
        }

        public bool IsAutomatic
        {
            get { return WorkflowItem != null && WorkflowItem.IsAutomatic; }
        }

        public bool IsSpyingMode
        {
            get { return WorkflowItem != null && WorkflowItem.IsSpyingMode; }
        }

        public WorkflowType RequestedActionWorkflowType
        {
            get { return WorkflowItem == null ? WorkflowType.NeverHappen : WorkflowItem.RequestedActionWorkflowType; }
        }

        public Guid InstanceId
        {
            get { return WorkflowItem != null ? WorkflowItem.InstanceId : Guid.Empty; }
        }

        /// <summary>
        /// When MasterInstanceId is Guid.Empty the workflow is treated as its own master, and the
        /// identifier's MasterInstanceId is its InstanceId. Null when there is no item.
        /// </summary>
        public WorkflowMasterIdentifier MasterIdentifier
        {
            get
            {
                if (WorkflowItem == null)
                {
                    return null;
                }

                return WorkflowItem.MasterInstanceId != Guid.Empty ? new WorkflowMasterIdentifier(WorkflowItem) : new WorkflowMasterIdentifier { MasterInstanceId = WorkflowItem.InstanceId };
            }
        }

        /// <summary>
        /// Unlike MasterIdentifier, this returns the raw MasterInstanceId, which is Guid.Empty for
        /// a workflow with no master; SendInstance falls back to InstanceId in that case.
        /// </summary>
        public Guid MasterUniqueId
        {
            get { return WorkflowItem != null ? WorkflowItem.MasterInstanceId : Guid.Empty; }
        }

        /// <summary>
        /// Always null in this class; CompareTo therefore settles ties on InstanceId alone.
        /// </summary>
        public DateTime? LastUpdate
        {
            get { return null; }
        }

        /// <summary>
        /// Copies both the instance and master identifiers from the current WorkflowItem into the
        /// outgoing contract.
        /// </summary>
        public void SetInstanceIdentifier(WorkflowInstanceDataContract context)
        {
            context.SetInstanceIdentifier(WorkflowItem);
            context.SetMasterInstanceIdentifier(WorkflowItem);
        }

        /// <summary>
        /// Also stamps the baseline version from the last full retrieve or stash, so the server can
        /// see which stash state this client holds.
        /// </summary>
        public void SetActiveWorkflowInstanceAndVersion(SetActiveWorkflowDataContract context)
        {
            SetInstanceIdentifier(context);
            context.StashVersion = RetrieveAllStashVersion;
        }

        /// <summary>
        /// Latest stash version known to this context; a new value is stored with
        /// Interlocked.Exchange.
        /// </summary>
        public StashVersion LastStashVersion
        {
            get
            {
                // The getter exchanges the field's value into a local and returns that local, so
                // the field is read and left unchanged.
                StashVersion result = null;
                Interlocked.Exchange(ref result, _stashVersion);
                return result;
            }
            protected set
            {
                Interlocked.Exchange(ref _stashVersion, value);
            }
        }

        /// <summary>
        /// Baseline version for the next RetrieveAllStash; reads and writes follow the same
        /// Interlocked pattern as LastStashVersion.
        /// </summary>
        public StashVersion RetrieveAllStashVersion
        {
            get
            {
                StashVersion result = null;
                Interlocked.Exchange(ref result, _retrieveAllStashVersion);
                return result;
            }
            protected set
            {
                Interlocked.Exchange(ref _retrieveAllStashVersion, value);
            }
        }

        public WorkflowType WorkflowType
        {
            get { return WorkflowItem == null ? WorkflowType.NeverHappen : WorkflowItem.Type; }
        }

        public bool IsClosable
        {
            get { return WorkflowItem != null && WorkflowItem.Flag.HasFlag(WorkflowFlag.IsClosable); }
        }

        public WorkflowState State
        {
            get { return WorkflowItem == null ? WorkflowState.Undefined : WorkflowItem.State; }
        }

        public WorkflowClientState ClientState { get; set; }

        /// <summary>
        /// Gives string.Empty only when there is no item or no tag array; an empty tag array gives
        /// null through FirstOrDefault.
        /// </summary>
        public string Tag
        {
            get { return WorkflowItem != null && WorkflowItem.Tags != null ? WorkflowItem.Tags.FirstOrDefault() : string.Empty; }
        }

        public string[] Tags
        {
            get { return WorkflowItem != null ? WorkflowItem.Tags : null; }
        }

        public bool IsInitialized
        {
            // False only between RetrieveAllStash clearing the marker and BuildAllStash raising it
            // again.
            get { return _stashInitialized != 0; }
        }

        public KeyIdentifier Key
        {
            get { return WorkflowItem == null ? null : WorkflowItem.Key; }
        }

        public List<AdditionnalKeyIdentifier> AdditionnalKeys
        {
            get { return WorkflowItem == null ? null : WorkflowItem.AdditionnalKeys; }
        }

        /// <summary>
        /// Null until RefreshOutputs runs; after that it is a private copy of the dictionary that
        /// was passed in.
        /// </summary>
        public IDictionary<string, object> Outputs { get; private set; }

        public List<WorkflowNotification> Notifications
        {
            // Returns the item's live list, not a copy. Code that reads it outside
            // _notificationLock sees edits made by the locked methods.
            get { return WorkflowItem == null ? null : WorkflowItem.Notifications; }
        }

        /// <summary>
        /// Keeps at most one notification per NotificationId: an earlier one with the same id is
        /// removed and the new one goes to the end. Nothing happens when there is no list.
        /// </summary>
        public void AddNotification(WorkflowNotification notification)
        {
            lock (_notificationLock)
            {
                if (Notifications != null)
                {
                    var previousNotification = Notifications.FirstOrDefault(notif => notif.NotificationId == notification.NotificationId);
                    if (previousNotification != null)
                    {
                        Notifications.Remove(previousNotification);
                    }
                    Notifications.Add(notification);
                }
            }
        }

        public void RemoveNotification(WorkflowNotification notification)
        {
            lock (_notificationLock)
            {
                if (Notifications != null)
                {
                    // List.Remove drops only the first element equal to the argument, by the
                    // notification's Equals.
                    Notifications.Remove(notification);
                }
            }
        }

        public void RemoveAllNotifications(Func<WorkflowNotification, bool> removeCondition)
        {
            lock (_notificationLock)
            {
                if (Notifications != null)
                {
                    // The caller's predicate runs while the lock is held, so it must not wait on
                    // another notification call.
                    Notifications.RemoveAll(n => removeCondition.Invoke(n));
                }
            }
        }

        /// <summary>
        /// Always returns a list: a copy taken under the lock, or an empty list when there are no
        /// notifications.
        /// </summary>
        public List<WorkflowNotification> GetSafeNotifications()
        {
            lock (_notificationLock)
            {
                if (Notifications != null)
                {
                    return Notifications.ToList();
                }
            }
            return new List<WorkflowNotification>();
        }

        /// <summary>
        /// Differs from GetSafeNotifications by returning null when there is no WorkflowItem. The
        /// copy is shallow, so the notification objects themselves are shared.
        /// </summary>
        public List<WorkflowNotification> ImmutableNotifications
        {
            get
            {
                if (WorkflowItem == null)
                {
                    return null;
                }
                List<WorkflowNotification> copiedList;
                lock (_notificationLock)
                {
                    if (WorkflowItem.Notifications == null)
                    {
                        return new List<WorkflowNotification>();
                    }
                    copiedList = new List<WorkflowNotification>(WorkflowItem.Notifications);
                }
                return copiedList;
            }
        }

        public StartingContext? StartingContext { get; set; }

        protected IWorkflowSendClientProxy Sender { get; set; }

        #endregion Read Only Properties

        #region Constructor

        /// <summary>
        /// Every public constructor chains here. The cast to
        /// IConsultationWorkflowDataContextProxyProvider throws InvalidCastException when the
        /// provider does not implement it. The client proxy is captured once, so the Lazy always
        /// yields that same instance.
        /// </summary>
        private WorkflowDataContextBase(IWorkflowDataContextProxyProvider workflowDataContextProxyProvider)
        {
            Sender = workflowDataContextProxyProvider.WorkflowSendClientProxy;
            RequestDataCollection = new ConcurrentDictionary<string, RequestData>();
            // Starts as initialized so RefreshRequestData can advance LastStashVersion before any
            // RetrieveAllStash.
            _stashInitialized = 1;

            var clientProxy = ((IConsultationWorkflowDataContextProxyProvider)workflowDataContextProxyProvider).WorkflowClientProxy;
            WorkflowRequestCollection = new WorkflowRequestCollection(new Lazy<IWorkflowClientProxy>(() => clientProxy));
        }

        /// <summary>
        /// Time of construction; used as CreationDate when the item has none.
        /// </summary>
        public DateTime CurrentDateTime { get; private set; }

        public DateTime CreationDate { get { return WorkflowItem?.CreationDate ?? CurrentDateTime; } }

        /// <summary>
        /// Wraps a WorkflowItem that already exists; the factory must also implement the provider
        /// interfaces the private constructor casts to.
        /// </summary>
        protected WorkflowDataContextBase(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem)
            : this((IWorkflowDataContextProxyProvider)workflowDataContextFactory)
        {
            CurrentDateTime = DateTime.Now;
            WorkflowItem = workflowItem;
        }

        /// <summary>
        /// Builds a fresh item for a new instance with state New, only the CanCancelWorkflow flag
        /// and an empty notification list.
        /// </summary>
        protected WorkflowDataContextBase(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance)
            : this((IWorkflowDataContextProxyProvider)workflowDataContextFactory)
        {
            CurrentDateTime = DateTime.Now;
            // A master identifier is taken only when the contract is a
            // WorkflowInstanceDataContract<WorkflowMasterIdentifier>; otherwise null reaches the
            // WorkflowItem constructor.
            var masterIdentifier = (workflowInstance as WorkflowInstanceDataContract<WorkflowMasterIdentifier>)?.Data;
            WorkflowItem = new WorkflowItem(masterIdentifier)
            {
                InstanceId = workflowInstance.InstanceId,
                State = WorkflowState.New,
                Type = workflowType,
                Flag = WorkflowFlag.CanCancelWorkflow,
                Notifications = new List<WorkflowNotification>()
            };
        }

        #endregion Constructor

        #region Methods

        #region Property

        #region Name

        public string Name { get; set; }

        #endregion Name

        #region ContextStatus

        //if the context is active nothing special happens,
        //it the context is in background mode the header must not be updated
        //if the context is disposable the header must not be updated
        public WorkflowDataContextStatus ContextStatus { get; private set; }

        /// <summary>
        /// Virtual so derived contexts can react when the status changes.
        /// </summary>
        public virtual void SetContextStatus(WorkflowDataContextStatus contextStatus)
        {
            ContextStatus = contextStatus;
        }

        public bool IgnoreNotifications
        {
            // True for every status except Active, so background and disposable contexts skip
            // notifications.
            get { return ContextStatus != WorkflowDataContextStatus.Active; }
        }

        /// <summary>
        /// A given notification always wins, even when its NotificationObject is null; only without
        /// one is the stored payload looked up by name.
        /// </summary>
        public object GetNotificationObjectOrRequestData(string requestName, WorkflowNotification workflowNotification)
        {
            object data;
            if (workflowNotification == null)
            {
                TryGetRequestData(requestName, out data);
            }
            else
            {
                data = workflowNotification.NotificationObject;
            }
            return data;
        }

        #endregion ContextStatus

        #region Request Collection

        #region TryGetRequestData

        /// <summary>
        /// Gives null both for a missing name and for a stored null payload; callers cannot tell
        /// the two apart.
        /// </summary>
        public void TryGetRequestData(string requestName, out object data)
        {
            RequestData requestData;
            RequestDataCollection.TryGetValue(requestName, out requestData);
            data = requestData != null ? requestData.Payload : null;
        }

        /// <summary>
        /// Also gives null when the payload is not a T, because of the as cast.
        /// </summary>
        public T TryGetRequestData<T>(string requestName) where T : class
        {
            object data;
            TryGetRequestData(requestName, out data);
            return data as T;
        }

        #endregion TryGetRequestData

        #region InitializeRequestData

        /// <summary>
        /// Sets the payload and resets the version to a new client version. An existing entry is
        /// changed in place before AddOrUpdate, so code already holding that RequestData sees the
        /// change at once.
        /// </summary>
        public void InitializeRequestData(string requestName, object data)
        {
            RequestData requestData;
            RequestDataCollection.TryGetValue(requestName, out requestData);
            if (requestData == null)
            {
                requestData = new RequestData();
            }
            requestData.Payload = data;
            requestData.Version = new StashVersion(StashVersion.ClientVersion);
            RequestDataCollection.AddOrUpdate(requestName, requestData, (s, o) => requestData);
        }

        #endregion InitializeRequestData

        #region TryAddRequestData

        /// <summary>
        /// Replaces only the payload: an existing entry keeps its version and a new one starts with
        /// a null Version. A null version loses to any incoming version in RefreshRequestData and
        /// BuildAllStash.
        /// </summary>
        public void TryAddRequestData(string requestName, object data)
        {
            RequestData requestData;
            RequestDataCollection.TryGetValue(requestName, out requestData);
            if (requestData == null)
            {
                requestData = new RequestData();
            }
            requestData.Payload = data;

            LogWorkflowRequest("TryAddRequestData", requestName, new Pair<StashVersion, StashVersion>(requestData.Version, null));

            // The update delegate returns the object already changed above, so both versions in
            // its log line are the same. ConcurrentDictionary may run the delegate more than once
            // when threads contend.
            RequestDataCollection.AddOrUpdate(requestName, requestData, (s, o) =>
            {
                LogWorkflowRequest("TryAddRequestData", requestName, new Pair<StashVersion, StashVersion>(o.Version, requestData.Version));
                return requestData;
            });
        }

        #endregion TryAddRequestData

        #region RefreshRequestData

        /// <summary>
        /// Refresh the value of a request
        /// </summary>
        /// <param name="requestName"></param>
        /// <param name="requestDataContract">With a null DefaultValue having a not null Version means that that current request could have been purged</param>
        public void RefreshRequestData(string requestName, WorkflowRequestDataContract requestDataContract)
        {
            // Rejects a contract for another instance. With no WorkflowItem, InstanceId is
            // Guid.Empty and any contract with a real id throws.
            if (InstanceId != requestDataContract.InstanceId)
            {
                throw new WorkflowDataContextException(InstanceId, WorkflowType, "Try to refresh a context with a request assigned to another workflow");
            }

            LogWorkflowRequest("RefreshRequestData", requestName, new Pair<StashVersion, StashVersion>(requestDataContract.Version, null));
           
            // A new name is added with the incoming value. An existing entry is changed in place
            // only when its version is null or older: local v5 with incoming v3 keeps v5's
            // payload, incoming v7 replaces both payload and version.
            RequestDataCollection.AddOrUpdate(requestName, new RequestData { Payload = requestDataContract.DefaultValue, Version = requestDataContract.Version },
                (key, value) =>
                {
                    if (value.Version == null || value.Version < requestDataContract.Version)
                    {
                        LogWorkflowRequest("RefreshRequestData", requestName, new Pair<StashVersion, StashVersion>(value.Version, requestDataContract.Version));
                        value.Payload = requestDataContract.DefaultValue;
                        value.Version = requestDataContract.Version;
                    }
                    return value;
                });

            // Skipped while a RetrieveAllStash is pending and for unversioned contracts. Here
            // LastStashVersion only moves forward, for example from v5 to v7 but not to v3.
            if (IsInitialized && requestDataContract.Version != null)
            {
                if (LastStashVersion == null || LastStashVersion < requestDataContract.Version)
                {
                    LastStashVersion = requestDataContract.Version;
                    LogWorkflowRequest("RefreshRequestData", "LastStashVersion", new Pair<StashVersion, StashVersion>(LastStashVersion, null));
                }
            }
        }

        /// <summary>
        /// Refresh the value of a request asynchronously
        /// </summary>
        /// <param name="requestName"></param>
        /// <param name="callback"></param>
        protected virtual void RefreshRequestData(string requestName, Action<string, WorkflowRequestDataContract> callback)
        {
            // Fetches the stash on a background task, then hands the callback a contract built
            // from the stored entry. The callback is not called when no entry exists for the name
            // after the retrieval.
            RetrieveStashAsync(requestName,
                name =>
                {
                    RequestData reqData = null;
                    if (RequestDataCollection.TryGetValue(name, out reqData))
                    {
                        callback.Invoke(name, new WorkflowRequestDataContract(WorkflowItem) { DefaultValue = reqData.Payload, Version = reqData.Version });
                    }
                });
        }

        #endregion RefreshRequestData

        #region TryRemoveRequestData

        public void TryRemoveRequestData(string requestName)
        {
            RequestData requestData;
            RequestDataCollection.TryGetValue(requestName, out requestData);
            // Entries whose payload is a WorkingWorkflowDataContract are never removed here; other
            // entries are removed by name.
            if (requestData != null && !(requestData.Payload is WorkingWorkflowDataContract))
            {
                RequestDataCollection.TryRemove(requestName, out requestData);
            }
        }

        #endregion TryRemoveRequestData

        #region GetAllRequests

        public Dictionary<string, object> GetAllRequests()
        {
            // Snapshot of payloads only; versions are dropped.
            return RequestDataCollection.ToDictionary(request => request.Key, request => request.Value.Payload);
        }

        #endregion GetAllRequests

        #region RequestDataCount

        public int RequestDataCount
        {
            get { return RequestDataCollection.Count; }
        }

        #endregion RequestDataCount

        #endregion Request Collection

        #region CancellableWorkflow

        #region Cancel

        /// <summary>
        /// Asks the server to cancel and treats the response text as a boolean. Only a text that
        /// bool.TryParse reads as true (for example "true" or "True") gives true and marks the
        /// local item Cancelled.
        /// </summary>
        public bool Cancel()
        {
            JsonDataContract result = null;
            Send<WorkflowInstanceDataContract, JsonDataContract>(new SendWorkflowCommand(SendWorkflowCommandType.Cancel), new WorkflowInstanceDataContract(),
                        r => result = r);

            bool cancelled;
            // result is set only inside the response callback. If that callback has not run when
            // Send returns, result is still null and the method returns false.
            if (result != null && !string.IsNullOrEmpty(result.Data) && bool.TryParse(result.Data, out cancelled) && cancelled)
            {
                if (WorkflowItem != null)
                {
                    WorkflowItem.State = WorkflowState.Cancelled;
                }

                return true;
            }
            return false;
        }

        public bool CanCancelWorkflow
        {
            // With no item, cancelling counts as allowed, and the setter does nothing.
            get { return WorkflowItem == null || WorkflowItem.Flag.HasFlag(WorkflowFlag.CanCancelWorkflow); }
            set
            {
                if (WorkflowItem != null)
                {
                    ChangeWorkflowFlag(WorkflowFlag.CanCancelWorkflow, value);
                }
            }
        }

        /// <summary>
        /// Sets the flag with OR or clears it with AND NOT, leaving other bits as they were:
        /// CanCancelWorkflow|IsClosable cleared of CanCancelWorkflow leaves IsClosable.
        /// WorkflowItem must not be null.
        /// </summary>
        private void ChangeWorkflowFlag(WorkflowFlag flagType, bool flagValue)
        {
            if (flagValue)
            {
                WorkflowItem.Flag |= flagType;
            }
            else
            {
                WorkflowItem.Flag &= ~flagType;
            }
        }

        #endregion Cancel

        #region Kill

        public void Kill()
        {
            // The local state becomes Killed only when the server call returns true.
            if (Send(new SendWorkflowCommand(SendWorkflowCommandType.Kill)) && WorkflowItem != null)
            {
                WorkflowItem.State = WorkflowState.Killed;
            }
        }

        #endregion Kill

        #endregion CancellableWorkflow

        #region RetrieveStash

        /// <summary>
        /// Retrieve a request stash asynchronously
        /// </summary>
        /// <param name="requestName"></param>
        /// <param name="retrieveCallback"></param>
        public void RetrieveStashAsync(string requestName, Action<string> retrieveCallback)
        {
            // The name and callback travel as a Tuple inside a TaskParameter. The callback runs on
            // the same task, after RetrieveStash has returned.
            TaskManager.StartNew(requestNameParam =>
            {
                RetrieveStash(requestNameParam.Data.Item1);
                requestNameParam.Data.Item2.Invoke(requestNameParam.Data.Item1);
            }, new TaskParameter<Tuple<string, Action<string>>>(new Tuple<string, Action<string>>(requestName, retrieveCallback)));
        }

        /// <summary>
        /// Retrieve a request stash
        /// </summary>
        /// <param name="requestName"></param>
        public void RetrieveStash(string requestName)
        {
            // Sends the request name in a WorkflowInstanceDataContract<string>; the response goes
            // to the private overload below.
            Send<WorkflowInstanceDataContract, WorkflowDataDataContract>(new SendWorkflowCommand(SendWorkflowCommandType.RetrieveStash),
                new WorkflowInstanceDataContract<string> { Data = requestName },
                RetrieveStash);
        }

        /// <summary>
        /// A null response or null Data is ignored and the stored entry is left as it was.
        /// </summary>
        private void RetrieveStash(WorkflowDataDataContract stash)
        {
            if (stash == null || stash.Data == null)
            {
                return;
            }

            // The new entry has no Version and replaces any existing entry regardless of version.
            // The next versioned refresh or full retrieve will then overwrite it.
            var requestData = new RequestData { Payload = stash.Data };

            LogWorkflowRequest("RetrieveStash", stash.RequestName, new Pair<StashVersion, StashVersion>(null, null));

            RequestDataCollection.AddOrUpdate(stash.RequestName, requestData, (s, o) =>
            {
                LogWorkflowRequest("RetrieveStash", stash.RequestName, new Pair<StashVersion, StashVersion>(o.Version, requestData.Version));
                return requestData;
            });
        }

        #endregion RetrieveStash

        #region RetrieveAllStash

        /// <summary>
        /// Sends the last full-retrieve version as the baseline, which is null on the first call.
        /// The marker is cleared before sending so RefreshRequestData stops raising
        /// LastStashVersion until BuildAllStash has merged the result.
        /// </summary>
        public void RetrieveAllStash()
        {
            var lastStashVersion = RetrieveAllStashVersion;
            _stashInitialized = 0;

            Sender.Send<WorkflowInstanceDataContract<StashVersion>, WorkflowDataCollectionDataContract>(new SendWorkflowCommand(SendWorkflowCommandType.RetrieveAllStash),
                  this,
                  new WorkflowInstanceDataContract<StashVersion>
                  {
                      Data = lastStashVersion
                  },
                  BuildAllStash);
        }

        /// <summary>
        /// Merges a full stash response. A null collection returns at once and leaves the marker as
        /// RetrieveAllStash set it, at zero.
        /// </summary>
        public void BuildAllStash(WorkflowDataCollectionDataContract workflowDataCollection)
        {
            if (workflowDataCollection == null)
            {
                return;
            }

            if (workflowDataCollection.Items != null)
            {
                foreach (var requestData in workflowDataCollection.Items)
                {
                    // Items flagged VersionDataSkipped leave the stored entry untouched.
                    if (!requestData.VersionDataSkipped)
                    {
                        // Each item takes the collection's single Version, not a version of its
                        // own.
                        var values = new RequestData
                        {
                            Payload = requestData.Data,
                            Version = workflowDataCollection.Version
                        };

                        LogWorkflowRequest("RetrieveAllStash", requestData.RequestName, new Pair<StashVersion, StashVersion>(values.Version, null));

                        var currentRequest = requestData;
                        RequestDataCollection.AddOrUpdate(requestData.RequestName, values, (r, data) =>
                        {
                            // A stored entry without a version always gives way to server data.
                            if (data.Version == null)
                            {
                                LogWorkflowRequest("RetrieveAllStash", currentRequest.RequestName, new Pair<StashVersion, StashVersion>(data.Version, values.Version));
                                return values;
                            }

                            // A versioned stored entry is replaced only by a newer collection
                            // version: stored v4 gives way to v6, while v8 or an unversioned
                            // collection keeps the stored entry.
                            if (values.Version != null && data.Version < values.Version)
                            {
                                LogWorkflowRequest("RetrieveAllStash", currentRequest.RequestName, new Pair<StashVersion, StashVersion>(data.Version, values.Version));
                                return values;
                            }
                            return data;
                        });
                    }
                }
            }

            // Both versions take the collection's version without being compared to the current
            // ones.
            if (workflowDataCollection.Version != null)
            {
                LastStashVersion = workflowDataCollection.Version;
                LogWorkflowRequest("RetrieveAllStash", "LastStashVersion", new Pair<StashVersion, StashVersion>(LastStashVersion, null));
                RetrieveAllStashVersion = workflowDataCollection.Version;
            }
            // Incremented rather than set: 0 after RetrieveAllStash becomes 1, and a direct call
            // while already 1 gives 2, which still counts as initialized.
            Interlocked.Increment(ref _stashInitialized);
        }

        #endregion RetrieveAllStash

        #region Stash

        /// <summary>
        /// Sends the stored payload for one name, or null when none exists; the returned version is
        /// handled by the protected Stash.
        /// </summary>
        public virtual void Stash(string requestName)
        {
            object requestData;
            TryGetRequestData(requestName, out requestData);

            Send<WorkflowDataDataContract, WorkflowInstanceDataContract<StashVersion>>(new SendWorkflowCommand(SendWorkflowCommandType.Stash),
                 new WorkflowDataDataContract { RequestName = requestName, Data = requestData },
                 Stash);
        }

        /// <summary>
        /// Records the returned version as both the last and the full-retrieve version. The stored
        /// entry's own Version is left unchanged, unlike in StashAllCallback.
        /// </summary>
        protected void Stash(WorkflowInstanceDataContract<StashVersion> response)
        {
            if (response != null && response.Data != null)
            {
                LastStashVersion = response.Data;
                RetrieveAllStashVersion = response.Data;
            }
        }

        #endregion Stash

        #region StashAll

        /// <summary>
        /// Sends a snapshot of every name and payload; versions are not sent.
        /// </summary>
        public virtual void StashAll()
        {
            var workflowDataCollection = new WorkflowDataCollectionDataContract
            {
                Items = RequestDataCollection
                    .Select(c => new WorkflowDataDataContract { RequestName = c.Key, Data = c.Value.Payload })
                    .ToArray()
            };

            Send<WorkflowDataCollectionDataContract, WorkflowInstanceDataContract<StashVersion>>(new SendWorkflowCommand(SendWorkflowCommandType.StashAll),
                 workflowDataCollection,
                 StashAllCallback);
        }

        public void StashAllAsync()
        {
            TaskManager.StartNewWithNoContext(StashAll);
        }

        /// <summary>
        /// Stamps the returned version on every entry in the map at the time the callback runs,
        /// including entries added after the snapshot was sent.
        /// </summary>
        protected void StashAllCallback(WorkflowInstanceDataContract<StashVersion> response)
        {
            if (response != null && response.Data != null)
            {
                foreach (var v in RequestDataCollection)
                {
                    if (v.Value != null)
                    {
                        v.Value.Version = response.Data;
                    }
                }
                LastStashVersion = response.Data;
                RetrieveAllStashVersion = response.Data;
            }
        }

        #endregion StashAll

        #region SetData

        #region TryGetRequestData (SetDataBase)

        /// <summary>
        /// Submits the stored payload with LastStashVersion and ignores the success flag. Once Send
        /// returns, the entry is removed unless it holds a WorkingWorkflowDataContract.
        /// </summary>
        public virtual void SetData(string requestName)
        {
            object requestData;
            TryGetRequestData(requestName, out requestData);
            Send(new SendWorkflowCommand(SendWorkflowCommandType.SetData),
               new WorkflowSubmitDataContract { RequestName = requestName, Data = requestData, Version = LastStashVersion },
               success => { });
            LogWorkflowRequest("SetData", "LastStashVersion", new Pair<StashVersion, StashVersion>(LastStashVersion, null));
            TryRemoveRequestData(requestName);
        }

        public void SetDataAsync(string requestName, Action setDataCallback)
        {
            // The name goes through a TaskParameter; a null setDataCallback is skipped in the
            // continuation.
            TaskManager.StartNew(requestNameParam => SetData(requestNameParam.Data), new TaskParameter<string>(requestName),
                                 null, TaskCreationOptions.None, null, null,
                                 tsk =>
                                 {
                                     if (setDataCallback != null)
                                         setDataCallback.Invoke();
                                 });
        }

        #endregion TryGetRequestData (SetDataBase)

        #region TryGetRequestData (SetDataExtended)

        /// <summary>
        /// Submits an explicit value instead of the stored payload, but still removes the stored
        /// entry for that name afterwards.
        /// </summary>
        public virtual void SetData(string requestName, object value)
        {
            Send(new SendWorkflowCommand(SendWorkflowCommandType.SetData),
               new WorkflowSubmitDataContract { RequestName = requestName, Data = value, Version = LastStashVersion },
               success => { });
            LogWorkflowRequest("SetData", "LastStashVersion", new Pair<StashVersion, StashVersion>(LastStashVersion, null));
            TryRemoveRequestData(requestName);
        }

        public void SetDataAsync(string requestName, object value, Action setDataCallback)
        {
            // Name and value travel together as a KeyValuePair inside the TaskParameter.
            TaskManager.StartNew(requestNameParam => SetData(requestNameParam.Data.Key, requestNameParam.Data.Value), new TaskParameter<KeyValuePair<string, object>>(new KeyValuePair<string, object>(requestName, value)),
                                 null, TaskCreationOptions.None, null, null,
                                 tsk =>
                                 {
                                     if (setDataCallback != null)
                                         setDataCallback.Invoke();
                                 });
        }

        #endregion TryGetRequestData (SetDataExtended)

        #endregion SetData

        #region ManageNotification

        /// <summary>
        /// After the send, the continuation reads the same request back from the task's AsyncState
        /// and passes it to the callback. This is skipped when there is no callback or no state.
        /// </summary>
        public void ManageNotificationAsync(WorkflowManageNotificationRequest manageNotificationRequest, Action<WorkflowManageNotificationRequest> notificationCallback = null)
        {
            TaskManager.StartNew(notificationContext =>
            {
                ManageNotification(notificationContext.Data);
            }, new TaskParameter<WorkflowManageNotificationRequest>(manageNotificationRequest),
                null, TaskCreationOptions.None, null, null,
                task =>
                {
                    if (notificationCallback == null || task.AsyncState == null)
                        return;
                    var result = TaskManager.GetParameter<TaskParameter<WorkflowManageNotificationRequest>>(task);
                    notificationCallback.Invoke(result.Data);
                });
        }

        private void ManageNotification(WorkflowManageNotificationRequest manageNotificationRequest)
        {
            // Wraps the request in a generic instance contract so its type travels with it.
            var test = new WorkflowInstanceDataContract<WorkflowManageNotificationRequest>
            {
                Data = manageNotificationRequest
            };

            // Can't use the method send because it will not carry the type properly
            Sender.Send(new SendWorkflowCommand(SendWorkflowCommandType.ManageNotification),
                this,
                test,
                b => { });
        }

        public void ManageNotificationAsync(WorkflowNotification workflowNotification, Action<WorkflowNotification> notificationCallback = null)
        {
            TaskManager.StartNew(notificationContext =>
            {
                ManageNotification(notificationContext.Data);
            }, new TaskParameter<WorkflowNotification>(workflowNotification),
                null, TaskCreationOptions.None, null, null,
                task =>
                {
                    if (notificationCallback == null || task.AsyncState == null)
                        return;
                    var result = TaskManager.GetParameter<TaskParameter<WorkflowNotification>>(task);
                    notificationCallback.Invoke(result.Data);
                });
        }

        /// <summary>
        /// Turns a notification into a Discard response for its id and workflow instance. A null
        /// notification is ignored, and the local list is not changed here.
        /// </summary>
        private void ManageNotification(WorkflowNotification workflowNotification)
        {
            if (workflowNotification == null)
            {
                return;
            }

            var manageNotificationRequest = new WorkflowManageNotificationRequest
            {
                WorkflowInstanceId = workflowNotification.WorkflowInstanceId,
                DataContract = new WorkflowNotificationResponse
                {
                    NotificationId = workflowNotification.NotificationId,
                    Action = WorkflowNotificationAction.Discard
                }
            };

            ManageNotification(manageNotificationRequest);
        }

        #endregion ManageNotification

        #region Exit

        public void Exit(Action<bool> methodToCall = null)
        {
            // Passes the server's success flag to the optional callback.
            Send(new SendWorkflowCommand(SendWorkflowCommandType.Exit),
               new WorkflowInstanceDataContract(),
               success =>
               {
                   if (methodToCall != null)
                       methodToCall.Invoke(success);
               });
        }

        #endregion Exit

        #region Status

        public bool IsCancelled()
        {
            // Naughty, Cancelled and Killed all count as cancelled; ReportFailure sets Naughty.
            return ((State == WorkflowState.Naughty) || (State == WorkflowState.Cancelled) || (State == WorkflowState.Killed));
        }

        public bool IsAlive()
        {
            // Alive means not cancelled, not Undefined and not Done, so a New workflow is alive.
            return !IsCancelled() && ((State != WorkflowState.Undefined) && (State != WorkflowState.Done));
        }

        #endregion Status

        #region Workflow

        /// <summary>
        /// Merges a server snapshot. The current WorkflowItem is read before any check, so it must
        /// already be set.
        /// </summary>
        public void Refresh(WorkflowItem workflowItem, bool applyWorkflow)
        {
            if (workflowItem == null)
            {
                return;
            }

            // Copied onto the current item before deciding whether to replace it, so it applies
            // even when the snapshot is for another instance and applyWorkflow is false.
            WorkflowItem.RequestedActionWorkflowType = workflowItem.RequestedActionWorkflowType;
            //Keep track of local milestones
            var previousMilestones = WorkflowItem.Milestones != null ? WorkflowItem.Milestones.ToArray() : new Milestone[0];
            var saveState = WorkflowItem.State;

            // The item is replaced only for the same instance or when applyWorkflow forces it.
            if (workflowItem.InstanceId.Equals(InstanceId) || applyWorkflow)
            {
                WorkflowItem = workflowItem;

                //Aggregate local milestone state with new workflow instance
                if (WorkflowItem.Milestones != null)
                {
                    foreach (var milestone in WorkflowItem.Milestones)
                    {
                        // Milestones are matched by name, ignoring case, and keep the higher
                        // state: local "Review" at 2 and server at 1 stays at 2. Enum states
                        // compare by their numeric values.
                        var previousMilestone = previousMilestones.FirstOrDefault(i => i.Name.Equals(milestone.Name, StringComparison.InvariantCultureIgnoreCase));
                        if (previousMilestone != null && milestone.State < previousMilestone.State)
                        {
                            milestone.State = previousMilestone.State;
                        }
                    }
                }

                //Restore pass state if not defined by the workflow
                if (WorkflowItem.State < saveState)
                {
                    WorkflowItem.State = saveState;
                }
            }
        }

        #region Tags

        /// <summary>
        /// Refresh setters like this one do nothing while there is no item.
        /// </summary>
        public void RefreshTags(string[] tags)
        {
            if (WorkflowItem != null)
            {
                WorkflowItem.Tags = tags;
            }
        }

        #endregion Tags

        #region Key

        public void RefreshKey(KeyIdentifier key, List<AdditionnalKeyIdentifier> additionnalKeys)
        {
            if (WorkflowItem != null)
            {
                WorkflowItem.Key = key;
                WorkflowItem.AdditionnalKeys = additionnalKeys;
            }
        }

        #endregion Key

        #region Flag

        public void RefreshFlag(WorkflowFlag flag)
        {
            if (WorkflowItem != null)
            {
                WorkflowItem.Flag = flag;
            }
        }

        #endregion Flag

        #region Ownership

        public void RefreshOwnerObservers(WorkflowOwner owner, List<WorkflowOwner> observers)
        {
            if (WorkflowItem != null)
            {
                WorkflowItem.Owner = owner;
                WorkflowItem.Observers = observers;
            }
        }

        #endregion Ownership

        #region Milestone

        /// <summary>
        /// Returns the item's own array, so changes made by RefreshMilestone show through it.
        /// </summary>
        public Milestone[] Milestones
        {
            get { return WorkflowItem.Milestones; }
        }

        /// <summary>
        /// Updates only a milestone already present, matched by name ignoring case, and can lower
        /// its state, unlike Refresh. Unknown names are ignored.
        /// </summary>
        public void RefreshMilestone(Milestone milestone)
        {
            if (WorkflowItem != null && WorkflowItem.Milestones != null)
            {
                var m = WorkflowItem.Milestones.FirstOrDefault(i => i.Name.Equals(milestone.Name, StringComparison.InvariantCultureIgnoreCase));
                if (m != null)
                {
                    m.State = milestone.State;
                }
            }
        }

        #endregion Milestone

        #region Notification

        /// <summary>
        /// Marks the local workflow Naughty, so IsCancelled becomes true, and drops owner and
        /// observers.
        /// </summary>
        public void ReportFailure(WorkflowNotification failureNotification)
        {
            if (WorkflowItem == null)
            {
                return;
            }

            if (WorkflowItem.Observers != null)
            {
                WorkflowItem.Observers = null;
            }

            if (WorkflowItem.Owner != null)
            {
                WorkflowItem.Owner = null;
            }

            WorkflowItem.State = WorkflowState.Naughty;
            // Assigns a new list holding only the failure notification; copies taken earlier keep
            // the old contents.
            WorkflowItem.Notifications = new List<WorkflowNotification>
            {
                failureNotification
            };
        }

        #endregion Notification

        #region Outputs

        public void RefreshOutputs(IDictionary<string, object> outputs)
        {
            // Copies the dictionary so later changes by the caller do not reach Outputs; null
            // becomes an empty dictionary.
            Outputs = outputs != null ? new Dictionary<string, object>(outputs) : new Dictionary<string, object>();
        }

        #endregion Outputs

        #region State

        public void RefreshState(WorkflowState state)
        {
            // Overwrites the state directly, with none of the check that stops Refresh from
            // lowering it.
            WorkflowItem.State = state;
        }

        #endregion State

        #endregion Workflow

        #endregion Property

        #region Protected

        #region Send

        /// <summary>
        /// Each Send overload passes this context with the payload to the Sender proxy; this one
        /// reports only a success flag.
        /// </summary>
        protected void Send<TType>(SendWorkflowCommand command, TType dataToSend, Action<bool> methodToCall)
            where TType : WorkflowInstanceDataContract
        {
            Sender.Send(command, this, dataToSend, methodToCall);
        }

        /// <summary>
        /// Variant whose callback receives a typed response object, used by Cancel, RetrieveStash,
        /// Stash and StashAll.
        /// </summary>
        protected void Send<TType, TResponse>(SendWorkflowCommand command, TType dataToSend, Action<TResponse> responseMethod)
            where TType : WorkflowInstanceDataContract
            where TResponse : class
        {
            Sender.Send(command, this, dataToSend, responseMethod);
        }

        /// <summary>
        /// Sends a command with no payload and returns the proxy's result directly; Kill relies on
        /// it.
        /// </summary>
        protected bool Send(SendWorkflowCommand command)
        {
            return Sender.Send(command, this);
        }

        protected bool SendInstance(SendWorkflowCommand command)
        {
            // Falls back to the instance's own id when there is no master, so a standalone
            // workflow sends the same Guid twice.
            var referenceId = MasterUniqueId != Guid.Empty ? MasterUniqueId : InstanceId;

            return SendInstance(command, InstanceId, referenceId);
        }

        protected bool SendInstance(SendWorkflowCommand command, Guid instanceId, Guid masterReferenceId)
        {
            var test = new WorkflowInstanceDataContract
            {
                InstanceId = instanceId,
                MasterInstanceId = masterReferenceId
            };

            return Sender.Send(command, this, test);
        }

        /// <summary>
        /// Sends with no context and an empty instance id, for commands not tied to this workflow.
        /// </summary>
        protected bool SendWithEmptyInstance(SendWorkflowCommand command)
        {
            var test = new WorkflowInstanceDataContract
            {
                InstanceId = System.Guid.Empty
            };

            return Sender.Send(command, null, test);
        }

        #endregion Send

        #endregion Protected

        #region IComparable

        /// <summary>
        /// obj must be a WorkflowDataContextBase; the cast throws for any other type.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((WorkflowDataContextBase)obj);
        }

        private int CompareTo(WorkflowDataContextBase obj)
        {
            // Orders by InstanceId first. Since LastUpdate is always null here, contexts with the
            // same id compare as 0.
            var comparison = InstanceId.CompareTo(obj.InstanceId);

            if (comparison != 0)
            {
                return comparison;
            }

            if (LastUpdate != null)
            {
                return obj.LastUpdate == null ? 1 : LastUpdate.Value.CompareTo(obj.LastUpdate.Value);
            }

            return LastUpdate == null && obj.LastUpdate == null ? comparison : 1;
        }

        #endregion IComparable

        public bool IsFromMergeUnmergeWorkflow { get; set; }

        public bool IsProfessionalServiceNoteWorkflow
        {
            get
            {
                // Requires at least two tags, with the second equal to the name of
                // ModuleType.Note.
                return WorkflowType == WorkflowType.CreateProfessionalNote && Tags != null && Tags.Length > 1 &&
                    (Tags[1] == ModuleType.Note.ToString());
            }
        }

        #endregion Methods

        #region SubClasses

        /// <summary>
        /// Mutable holder for one request. A null Version loses to any incoming version in
        /// RefreshRequestData and BuildAllStash.
        /// </summary>
        protected class RequestData
        {
            public StashVersion Version;
            public object Payload;
        }

        #endregion SubClasses
    }
}

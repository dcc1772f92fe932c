/*
 * Coordinates a running workflow's requests for outside data and the notifications it sends to a
 * notification pool. RequestData records a pending entry per request name in _requests and raises
 * RequestDataEvent once for each new name. Unless a bookmark is used, it then blocks until
 * SetData, CancelRequest, UserContextChanged or CancelAll removes the entry and signals its event
 * with the value. Notifications are stamped with the instance id, tags, step and workflow type
 * from host-supplied delegates and handed to NotificationPool; blocking sends wait on a
 * ManualResetEvent that the pool's manage callback sets. CancelAll sets _cancelled, answers every
 * pending request with null, manages all notifications and releases every blocking wait, after
 * which later calls return at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.EventArguments;
using Infrastructure.Workflow.Interfaces;
using Unity;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using WorkflowNotificationResponse = Infrastructure.DataContract.Workflow.Notification.WorkflowNotificationResponse;

namespace Infrastructure.Workflow
{
    public class WorkflowEventManager : IWorkflowEventManager
    {
        /// <summary>
        /// Pending requests keyed by request name. An entry lives from the first RequestData for
        /// that name until SetRequestData removes it, so every caller asking for the same name in
        /// between shares one entry and one answer.
        /// </summary>
        private readonly ConcurrentDictionary<string, WorkflowEventManagerData> _requests;
        /// <summary>
        /// Created fresh for each manager and used only to prefix semaphore names, so two managers
        /// using the same request name build different names.
        /// </summary>
        private readonly Guid _instanceId;
        /// <summary>
        /// An int rather than a bool so CancelAll can set it with Interlocked.Exchange. 0 means
        /// active and any other value means cancelled; nothing resets it.
        /// </summary>
        private int _cancelled;
        /// <summary>
        /// Events of blocking sends that are currently waiting in Wait, keyed by a Guid made for
        /// each wait, so CancelAll can set them all.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, ManualResetEvent> _blockingNotifications = new ConcurrentDictionary<Guid, ManualResetEvent>();
        /// <summary>
        /// Written by CancelAll before the cancel flag is raised. Read by the generic
        /// SendBlockingRequestDataNotification to answer an unanswered WorkflowMessage request with
        /// a kill message.
        /// </summary>
        private bool _sendKillWorkflowMessageToNotification;

        /// <summary>
        /// Every handler property is created in the constructor and has a private setter, so none
        /// is null after construction; subscribers attach through each handler.
        /// </summary>
        public WorkflowEventHandler<RequestDataEventArgs> RequestDataEvent { get; private set; }
        public WorkflowEventHandler<ClosableChangedEventArgs> ClosableChangedEvent { get; private set; }
        public WorkflowEventHandler<WorkflowServerEventArgs> WorkflowEvent { get; private set; }
        public WorkflowEventHandler<WorkflowUpdateAssociatedInfoArgs> WorkflowAssociatedInfoEvent { get; private set; }
        public WorkflowEventHandler<WorkflowUpdateTagsEventArgs> WorkflowUpdateTagsEvent { get; private set; }
        public WorkflowEventHandler<StashDataEventArgs> AddStashDataEvent { get; private set; }
        public WorkflowEventHandler<StashDataEventArgs> RemoveStashDataEvent  { get; private set; }
        public WorkflowEventHandler<StashDataEventArgs> GetStashDataEvent { get; private set; }
        public WorkflowEventHandler<StashDataEventArgs> UserContextChangedEvent { get; private set; }
        public WorkflowEventHandler<CanCancelWorkflowEventArgs> CanCancelWorkflowChangedEvent { get; private set; }
        public WorkflowEventHandler<WorkflowServerEventArgs> WorkflowDsqEvent { get; private set; }
        public WorkflowEventHandler<MasterWorkflowDataContractChangedEventArgs> MasterWorkflowDataContractChangedEvent { get; private set; }
        public WorkflowEventHandler<CompleteWorkflowSchedulerEventArgs> CompleteWorkflowSchedulerEvent { get; private set; }
        public WorkflowEventHandler<ActivityStateArgs> ActivityStateChangedEvent { get; private set; }

        public WorkflowEventHandler<MasterWorkflowHandleCustomActionEventArgs> MasterWorkflowHandleCustomActionEvent { get; private set; }

        public WorkflowEventHandler<AllMasterWorkflowDataContractChangedEventArgs> AllMasterWorkflowDataContractChangedEvent { get; private set; }

        /// <summary>
        /// Invoked by SetRequestData for a bookmark request answered with a non-null value, and
        /// directly by ResumeBookmark.
        /// </summary>
        private Action<string, object> ResumeBookmarkCallback { get; set; }

        /// <summary>
        /// Host-supplied providers, read each time a notification is stamped, so notifications
        /// carry the values current at send time.
        /// </summary>
        public Func<Guid> GetWorkflowInstanceId { get; private set; }
        private Func<string[]> GetWorkflowTags { get; set; }
        private Func<Guid> GetMasterWorkflowInstanceId { get; set; }
        private Action<WorkflowNotificationResponse, Action<WorkflowNotificationResponse>, string> ScheduleManageNotification { get; set; }
        private Func<ReadOnlyDictionary<NotificationIdentifier, NotificationStep>> GetNotificationSteps { get; set; }
        private WorkflowType WorkflowType { get; set; }

        public bool IsCancelled
        {
            get { return _cancelled != 0; }
        }

        /// <summary>
        /// Stores the host callbacks and creates all event handlers. Only resumeBookmarkCallback is
        /// checked for null, and the workflow type defaults to DelegatedServices.
        /// </summary>
        public WorkflowEventManager(Action<string, object> resumeBookmarkCallback, Func<Guid> getWorkflowInstanceId, Func<string[]> getWorkflowTags, Func<Guid> getMasterWorkflowInstanceId, Action<WorkflowNotificationResponse, Action<WorkflowNotificationResponse>, string> scheduleManageNotification, Func<ReadOnlyDictionary<NotificationIdentifier,
                NotificationStep>> getNotificationSteps, WorkflowType workflowType = WorkflowType.DelegatedServices)
        {
            if (resumeBookmarkCallback == null)
            {
                throw new ArgumentNullException("resumeBookmarkCallback");
            }

            _instanceId = Guid.NewGuid();
            _cancelled = 0;
            _requests = new ConcurrentDictionary<string, WorkflowEventManagerData>();

            RequestDataEvent = new WorkflowEventHandler<RequestDataEventArgs>();
            ClosableChangedEvent = new WorkflowEventHandler<ClosableChangedEventArgs>();
            WorkflowEvent = new WorkflowEventHandler<WorkflowServerEventArgs>();
            WorkflowAssociatedInfoEvent = new WorkflowEventHandler<WorkflowUpdateAssociatedInfoArgs>();
            WorkflowUpdateTagsEvent = new WorkflowEventHandler<WorkflowUpdateTagsEventArgs>();
            AddStashDataEvent = new WorkflowEventHandler<StashDataEventArgs>();
            RemoveStashDataEvent = new WorkflowEventHandler<StashDataEventArgs>();
            GetStashDataEvent = new WorkflowEventHandler<StashDataEventArgs>();
            UserContextChangedEvent = new WorkflowEventHandler<StashDataEventArgs>();
            CanCancelWorkflowChangedEvent = new WorkflowEventHandler<CanCancelWorkflowEventArgs>();
            WorkflowDsqEvent = new WorkflowEventHandler<WorkflowServerEventArgs>();
            CompleteWorkflowSchedulerEvent = new WorkflowEventHandler<CompleteWorkflowSchedulerEventArgs>();
            ActivityStateChangedEvent = new WorkflowEventHandler<ActivityStateArgs>();

            ResumeBookmarkCallback = resumeBookmarkCallback;
            GetWorkflowInstanceId = getWorkflowInstanceId;
            GetWorkflowTags = getWorkflowTags;
            GetMasterWorkflowInstanceId = getMasterWorkflowInstanceId;
            MasterWorkflowDataContractChangedEvent = new WorkflowEventHandler<MasterWorkflowDataContractChangedEventArgs>();
            MasterWorkflowHandleCustomActionEvent = new WorkflowEventHandler<MasterWorkflowHandleCustomActionEventArgs>();
            AllMasterWorkflowDataContractChangedEvent = new WorkflowEventHandler<AllMasterWorkflowDataContractChangedEventArgs>();
            ScheduleManageNotification = scheduleManageNotification;
            GetNotificationSteps = getNotificationSteps;
            WorkflowType = workflowType;
        }

        /// <summary>
        /// Builds a semaphore named from this manager's instance id and the request name, in the
        /// form "&lt;guid&gt;-Dose", passing 1 to the helper. The result may be null, so each
        /// caller checks it before releasing and disposing it in a finally block.
        /// </summary>
        private Semaphore GetSemaphore(string requestName)
        {
            return SemaphoreHelper.CreateSemaphore(string.Format("{0}-{1}", _instanceId, requestName), 1);
        }

        /// <summary>
        /// Re-answers each pending request marked UserContextSensitive. The ToList snapshot is
        /// needed because SetRequestData removes entries from _requests during the loop. For each
        /// request, whatever UserContextChangedEvent subscribers leave in StashValue is passed to
        /// SetRequestData, which answers and removes the entry.
        /// </summary>
        public void UserContextChanged()
        {
            foreach (var request in _requests.Where(request => request.Value.UserContextSensitive).ToList())
            {
                var stashDataEventArgs = new StashDataEventArgs(request.Key);

                // RemoveStashDataEvent gets its own args instance, so a StashValue it sets does
                // not reach the answer passed on below.
                RemoveStashDataEvent.Raise(this, new StashDataEventArgs(request.Key));
                UserContextChangedEvent.Raise(this, stashDataEventArgs);
                SetRequestData(request.Key, stashDataEventArgs.StashValue);
            }
        }

        /// <summary>
        /// Asks GetStashDataEvent subscribers for the stashed value of a request name and returns
        /// whatever StashValue holds after they run.
        /// </summary>
        public object RetrieveStashData(string requestName)
        {
            var stashDataEventArgs = new StashDataEventArgs(requestName);

            GetStashDataEvent.Raise(this, stashDataEventArgs);

            return stashDataEventArgs.StashValue;
        }

        /// <summary>
        /// Returns null at once if the manager is cancelled or RequestDataEvent has no subscriber.
        /// Otherwise it joins or creates the pending entry for requestName and, for a non-bookmark
        /// request, blocks with no timeout until the entry is answered. Example: two threads ask
        /// for "Dose"; the first adds the entry and raises RequestDataEvent, the second finds it
        /// and waits on the same ResetEvent; SetData("Dose", 5) signals it and both return 5.
        /// </summary>
        public object RequestData(string requestName, object defaultValue, ValidationJalsavanError validation = null,  bool userContextSensitive = false, bool useBookmark = false, string specificChanel = null)
        {
            if (_cancelled != 0)
            {
                return null;
            }

            if (RequestDataEvent != null && RequestDataEvent.Event != null)
            {
                WorkflowEventManagerData wed;

                // An existing entry means the request was already raised, so this caller only
                // waits for it, and its defaultValue, validation and flags go unused.
                if (!_requests.TryGetValue(requestName, out wed))
                {
                    var newEvent = false;

                    Semaphore semaphore = GetSemaphore(requestName);

                    try
                    {
                        // GetOrAdd runs the factory only when no entry is present, and newEvent
                        // records that this call created the entry. The useBookmark and
                        // userContextSensitive values of that first caller decide the entry's
                        // behaviour.
                        wed = _requests.GetOrAdd(requestName, newRequest =>
                        {
                            newEvent = true;
                            return new WorkflowEventManagerData(useBookmark) { UserContextSensitive = userContextSensitive };
                        });
                    }
                    finally
                    {
                        if (semaphore != null)
                        {
                            semaphore.Release();
                            semaphore.Dispose();
                        }

                        // The event is raised only by the call that created the entry, and only
                        // after the semaphore is released and disposed, so subscribers are asked
                        // once per pending request.
                        if (newEvent)
                        {
                            var requestDataEventArgs = new RequestDataEventArgs(requestName, defaultValue, validation, specificChanel);
                            RequestDataEvent.Raise(this, requestDataEventArgs);
                        }
                    }
                }

                // CancelAll may have drained before this entry was added; release it here then.
                if (_cancelled != 0)
                {
                    SetRequestData(requestName, null);
                }

                // Bookmark requests return null without waiting; their value reaches the workflow
                // through ResumeBookmarkCallback when SetRequestData answers them.
                if (!useBookmark)
                {
                    wed.ResetEvent.WaitOne();
                    return wed.EventData;
                }
            }

            return null;
        }

        /// <summary>
        /// Answers one pending request: removes it from _requests, resumes the bookmark for a
        /// bookmark entry with a non-null value, stores the value and signals the waiters. The loop
        /// repeats only while the name is still present and this call has not removed it. So it
        /// does nothing when no request is pending, and when two threads answer at once only the
        /// one whose TryRemove succeeds delivers its value.
        /// </summary>
        private void SetRequestData(string requestName, object value)
        {
            var set = false;

            while (!set && _requests.ContainsKey(requestName))
            {
                Semaphore semaphore = GetSemaphore(requestName);

                try
                {
                    WorkflowEventManagerData wed;

                    // Removing before signalling means a later RequestData for the same name finds
                    // no entry and raises a new request.
                    if (_requests.TryRemove(requestName, out wed))
                    {
                        set = true;

                        if (wed.UseBookmark)
                        {
                            // A null value, as passed by CancelRequest and CancelAll, skips the
                            // bookmark resume but still releases waiting callers with null.
                            if (value != null)
                            {
                                ResumeBookmarkCallback(requestName, value);
                            }
                        }

                        // Signalled for bookmark requests too: a non-bookmark caller that joined
                        // the pending bookmark request waits on this event.
                        wed.EventData = value;
                        wed.ResetEvent.Set();
                    }
                }
                finally
                {
                    if (semaphore != null)
                    {
                        semaphore.Release();
                        semaphore.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Public entry for answering a pending request; does nothing if no request of that name is
        /// pending.
        /// </summary>
        public void SetData(string requestName, object value)
        {
            SetRequestData(requestName, value);
        }

        /// <summary>
        /// Releases any waiters on the request with null, then asks the pool to manage the
        /// notifications of that name for this workflow instance.
        /// </summary>
        public void CancelRequest(string requestName)
        {
            SetRequestData(requestName, null);
            ManageNotification(requestName);
        }

        /// <summary>
        /// The order matters. The kill flag is stored first so callers woken by cancellation read
        /// it. Then _cancelled is set so new RequestData and Wait calls return at once. Only then
        /// are pending requests drained, notifications managed and blocking waits released.
        /// </summary>
        public void CancelAll(bool sendKillWorkflowMessageToNotification)
        {
            _sendKillWorkflowMessageToNotification = sendKillWorkflowMessageToNotification;

            Interlocked.Exchange(ref _cancelled, 1);

            // Takes the first remaining key on each pass; SetRequestData removes it, so the loop
            // ends only when _requests is empty, including entries added while draining.
            var requestName = _requests.Keys.FirstOrDefault();

            while (requestName != null)
            {
                SetRequestData(requestName, null);
                requestName = _requests.Keys.FirstOrDefault();
            }

            ManageAllNotifications();

            //release blocking notifications

            foreach (var resetEvent in _blockingNotifications.Values)
                resetEvent.Set();
        }

        /// <summary>
        /// Passes straight to the host callback without checking or removing any pending entry in
        /// _requests.
        /// </summary>
        public void ResumeBookmark(string bookmarkName, object value)
        {
            ResumeBookmarkCallback(bookmarkName, value);
        }


        /// <summary>
        /// Looks up the step for an identifier in the host's step table. Returns null when the
        /// identifier is null, the provider returns null or the table has no entry for it. The
        /// provider is called twice, once for the check and once for the lookup.
        /// </summary>
        private NotificationStep? GetNotificationStep(NotificationIdentifier? notificationIdentifier)
        {
            if (notificationIdentifier == null)
            {
                return null;
            }

            if (GetNotificationSteps() == null)
            {
                return null;
            }


            NotificationStep notificationStep;

            if (GetNotificationSteps().TryGetValue(notificationIdentifier.Value, out notificationStep))
            {
                return notificationStep;
            }

            return null;
        }

        /// <summary>
        /// Must be set before any send or manage call other than ManageAllNotifications, which is
        /// the only one that checks it for null.
        /// </summary>
        public IWorkflowNotificationPool NotificationPool { get; set; }

        /// <summary>
        /// Adds one non-blocking, High-severity notification per entry in ValidationsErrors, each
        /// with a new NotificationId and no manage callback. The entry at index i is paired with
        /// LocalizedValidationMessages at the same index, so that list needs at least as many
        /// entries. For example, two validation errors yield two notifications under the same
        /// requestName.
        /// </summary>
        public void SendValidationNotification(string requestName, object notificationObject, ValidationJalsavanError validationJalsavanError, NotificationIdentifier? notificationIdentifier = null, bool mustManageNotification = false)
        {
            var pharmacyNotifications = validationJalsavanError.ValidationsErrors.Select((validationResult, index) => new WorkflowValidationNotificationDataContract
                                                                                                                {
                                                                                                                    NotificationName = requestName,
                                                                                                                    Message = new SoftwareLanguageDictionary(validationJalsavanError.LocalizedValidationMessages.ElementAt(index).LocalizedValidationMessage, validationResult.Message),
                                                                                                                    MustManageNotification = mustManageNotification,
                                                                                                                    Severity = ErrorSeverity.High,
                                                                                                                    NotificationId = Guid.NewGuid(),
                                                                                                                    NotificationObject = notificationObject,
                                                                                                                    WorkflowInstanceId = GetWorkflowInstanceId(),
                                                                                                                    WorkflowTags = GetWorkflowTags(),
                                                                                                                    NotificationIdentifier = notificationIdentifier,
                                                                                                                    NotificationStep = GetNotificationStep(notificationIdentifier),
                                                                                                                    WorkflowType = WorkflowType
                                                                                                                }).ToList();

            if (!pharmacyNotifications.Any())
            {
                return;
            }

            foreach (WorkflowValidationNotificationDataContract notification in pharmacyNotifications)
            {
                NotificationPool.AddNotification(notification, null);
            }
        }

        /// <summary>
        /// Reads the identifier from a WorkflowMessage or, failing that, from a
        /// WaiveClaimRequestDataContract; any other object, or null, gives null.
        /// </summary>
        private NotificationIdentifier? GetNotificationIdentifier(object notificationObject)
        {
            NotificationIdentifier? notificationIdentifier = null;

            var notification = notificationObject as WorkflowMessage;

            if (notification != null)
            {
                notificationIdentifier = notification.NotificationIdentifier;
                return notificationIdentifier;
            }

            var waiveClaimRequest = notificationObject as WaiveClaimRequestDataContract;

            if (waiveClaimRequest != null)
            {
                notificationIdentifier = waiveClaimRequest.NotificationIdentifier;
                return notificationIdentifier;
            }

            return notificationIdentifier;
        }

        /// <summary>
        /// Adds a request-data notification whose pool callback passes the response to
        /// ScheduleManageNotification. That call's continuation stores the response and sets
        /// waitForResponse, and the caller blocks in Wait until then or until cancellation.
        /// MustManageNotification is true only when the object is a WorkflowMessage.
        /// </summary>
        public WorkflowNotificationResponse<TValue> SendBlockingRequestDataNotification<TValue>(string requestName, object notificationObject) where TValue : class
        {
            WorkflowNotificationResponse<TValue> notificationResponse = null;
            var waitForResponse = new ManualResetEvent(false);
            var notificationIdentifier = GetNotificationIdentifier(notificationObject);

            var notification = new WorkflowRequestDataNotificationDataContract
            {
                NotificationName = requestName,
                NotificationObject = notificationObject,
                MustManageNotification = notificationObject is WorkflowMessage,
                NotificationId = Guid.NewGuid(),
                WorkflowInstanceId = GetWorkflowInstanceId(),
                WorkflowTags = GetWorkflowTags(),
                NotificationIdentifier = notificationIdentifier,
                NotificationStep = GetNotificationStep(notificationIdentifier),
                WorkflowType = WorkflowType
            };

            NotificationPool.AddNotification(notification,
                                             r =>
                                                 {
                                                     ScheduleManageNotification(r, response =>
                                                         {
                                                             // The cast throws InvalidCastException if the
                                                             // scheduled response is not a
                                                             // WorkflowNotificationResponse<TValue>.
                                                             notificationResponse = (WorkflowNotificationResponse<TValue>)response;
                                                             waitForResponse.Set();
                                                         }, requestName);
                                                 });

            Wait(waitForResponse);

            // The response stays null when Wait returned through cancellation. If CancelAll asked
            // for kill messages and TValue is WorkflowMessage, the caller gets a
            // WorkflowMessage<KillWorkflowMessage>; otherwise it gets a response with a null value
            // and WorkflowNotificationAction.None, never null.
            if (notificationResponse == null)
            {
                if (_sendKillWorkflowMessageToNotification && typeof(TValue) == typeof(WorkflowMessage))
                {
                    notificationResponse = new WorkflowNotificationResponse<WorkflowMessage>
                    {
                        Value = new WorkflowMessage<KillWorkflowMessage>()
                        {
                            Data = new KillWorkflowMessage()
                        }
                    } as WorkflowNotificationResponse<TValue>;
                }
            }
            return notificationResponse ?? new WorkflowNotificationResponse<TValue>(null, WorkflowNotificationAction.None);
        }

        /// <summary>
        /// Blocks until the event is set, unless the manager is already cancelled. The event is
        /// registered in _blockingNotifications so CancelAll can set it. The second IsCancelled
        /// check covers a CancelAll whose release loop ran just before TryAdd and missed this
        /// event. The entry is removed once the wait ends.
        /// </summary>
        private void Wait(ManualResetEvent waitForResponse)
        {
            if (IsCancelled)
                return;

            var notificationId = Guid.NewGuid();
            _blockingNotifications.TryAdd(notificationId, waitForResponse);
            if (IsCancelled)
                waitForResponse.Set();
            waitForResponse.WaitOne();
            //remove notification from list of notifications
            ManualResetEvent resetEvent;
            _blockingNotifications.TryRemove(notificationId, out resetEvent);
        }

        /// <summary>
        /// Same blocking flow, but with no result and no notification identifier or step. Returns
        /// once the response has been scheduled or the manager is cancelled.
        /// </summary>
        public void SendBlockingRequestDataNotification(string requestName, object notificationObject)
        {
            var waitForResponse = new ManualResetEvent(false);

            var notification = new WorkflowRequestDataNotificationDataContract
            {
                NotificationName = requestName,
                NotificationObject = notificationObject,
                MustManageNotification = notificationObject is WorkflowMessage,
                NotificationId = Guid.NewGuid(),
                WorkflowInstanceId = GetWorkflowInstanceId(),
                WorkflowTags = GetWorkflowTags(),
                WorkflowType = WorkflowType
            };

            NotificationPool.AddNotification(notification, r => ScheduleManageNotification(r, response => waitForResponse.Set(), requestName));

            Wait(waitForResponse);
        }

        public void CompleteWorkflowScheduler(Guid instanceUniqueId)
        {
            CompleteWorkflowSchedulerEvent.Raise(this, new CompleteWorkflowSchedulerEventArgs(instanceUniqueId));
        }

        /// <summary>
        /// Stamps the caller's notification in place with this workflow's id, tags, step and type,
        /// adds it, and blocks until the scheduled response arrives. After cancellation it returns
        /// a response with WorkflowNotificationAction.None instead of null.
        /// </summary>
        public WorkflowNotificationResponse SendBlockingNotification(WorkflowNotification notification)
        {
            WorkflowNotificationResponse notificationResponse = null;
            notification.WorkflowInstanceId = GetWorkflowInstanceId();
            notification.WorkflowTags = GetWorkflowTags();
            notification.NotificationStep = GetNotificationStep(notification.NotificationIdentifier);
            notification.WorkflowType = WorkflowType;

            var waitForResponse = new ManualResetEvent(false);

            NotificationPool.AddNotification(notification, r => ScheduleManageNotification(r, response =>
            {
                notificationResponse = response;
                waitForResponse.Set();
            }, notification.NotificationName));
            Wait(waitForResponse);
            return notificationResponse ?? new WorkflowNotificationResponse(WorkflowNotificationAction.None);
        }

        /// <summary>
        /// For the master workflow only the master's instance id and the step are set; tags and
        /// workflow type stay as the caller left them.
        /// </summary>
        private void InitNotification(WorkflowNotification notification, bool toMasterWorkflow)
        {
            notification.WorkflowInstanceId = toMasterWorkflow ? GetMasterWorkflowInstanceId() : GetWorkflowInstanceId();
            notification.NotificationStep = GetNotificationStep(notification.NotificationIdentifier);
            if (!toMasterWorkflow)
            {
                notification.WorkflowTags = GetWorkflowTags();
                notification.WorkflowType = WorkflowType;
            }
        }

        /// <summary>
        /// Stamps the notification, then asks the pool to manage any notification with the same
        /// instance id and NotificationId before this one is added. With a callback, the
        /// notification is registered as waiting for completion before it is added. It is
        /// unregistered after the callback runs, even if the callback throws, and also if
        /// registering or adding fails; errors are logged with SendUniqueNotificationError and
        /// rethrown.
        /// </summary>
        public void SendUniqueNotification(WorkflowNotification notification, bool toMasterWorkflow, Action<WorkflowNotificationResponse> onRemoveNotificationCallback)
        {
            InitNotification(notification, toMasterWorkflow);
            NotificationPool.ManageNotifications(notification.WorkflowInstanceId, notification.NotificationId);

            if (onRemoveNotificationCallback != null)
            {
                //add unmanageable uniqueNotification to pool
                try
                {
                    //wait until is manage all uniqueNotification
                    NotificationPool.AddNotificationWaitingComplete(notification);
                    NotificationPool.AddNotification(notification,
                                                     r => ScheduleManageNotification(r, response =>
                                                     {
                                                         try
                                                         {
                                                             onRemoveNotificationCallback(response);
                                                         }
                                                         catch (Exception ex)
                                                         {
                                                             // The callback's exception is logged here and
                                                             // rethrown to whatever runs the scheduled
                                                             // continuation.
                                                             GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(ex, ErrorCode.SendUniqueNotificationError);
                                                             throw;
                                                         }
                                                         finally
                                                         {
                                                             NotificationPool.RemoveNotificationWaitingComplete(notification);
                                                         }
                                                     }, notification.NotificationName));
                }
                catch (Exception ex)
                {
                    GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(ex, ErrorCode.SendUniqueNotificationError);
                    NotificationPool.RemoveNotificationWaitingComplete(notification);
                    throw;
                }
            }
            else
            {
                NotificationPool.AddNotification(notification, null);
            }
        }

        /// <summary>
        /// Stamps and adds the notification without a manage callback and returns at once.
        /// </summary>
        public void SendNotification(WorkflowNotification notification, bool toMasterWorkflow)
        {
            InitNotification(notification, toMasterWorkflow);
            NotificationPool.AddNotification(notification, null);
        }

        /// <summary>
        /// Forwards the response's NotificationId, together with the user context and batch
        /// details, to the pool.
        /// </summary>
        public void ManageNotification(WorkflowNotificationResponse response, IUserContext userContext, Guid? batchUniqueId, bool batchInProgress)
        {
            NotificationPool.ManageNotification(response.NotificationId, userContext, batchUniqueId, batchInProgress, response);
        }

        public void ManageNotification(string notificationName)
        {
            NotificationPool.ManageNotifications(GetWorkflowInstanceId(), notificationName);
        }

        public void ManageNotification(Guid notificationId)
        {
            NotificationPool.ManageNotifications(GetWorkflowInstanceId(), notificationId);
        }

        /// <summary>
        /// The null check lets CancelAll run on a manager whose pool was never set.
        /// </summary>
        public void ManageAllNotifications()
        {
            if (NotificationPool != null)
            {
                NotificationPool.ManageNotifications(GetWorkflowInstanceId());
            }
        }

        /// <summary>
        /// Each method below asks the pool to manage notifications of the listed types.
        /// ManageDisSyncNotificationsFromMasterWorkflow and ManageDisBroadcastNotifications use the
        /// master workflow's instance id; the others use this workflow's.
        /// </summary>
        public void ManageDisNotifications()
        {
            NotificationPool.ManageNotifications(GetWorkflowInstanceId(), WorkflowNotificationType.WorkflowDisNotification);
        }

        public void ManageDisSyncNotificationsFromMasterWorkflow()
        {
            NotificationPool.ManageNotifications(GetMasterWorkflowInstanceId(), WorkflowNotificationType.DisSyncTagFromMaster);
        }

        public void ManageErrorNotifications()
        {
            NotificationPool.ManageNotifications(GetWorkflowInstanceId(), WorkflowNotificationType.ShowMasterWorkflowError, WorkflowNotificationType.ShowWorkflowError);
        }

        public void ManageDurVigilanceNotifications()
        {
            NotificationPool.ManageNotifications(GetWorkflowInstanceId(), WorkflowNotificationType.RequestDurVigilanceWorkflow, WorkflowNotificationType.VigilanceResultFail);
        }

        public void ManageDisBroadcastNotifications()
        {
            NotificationPool.ManageNotifications(GetMasterWorkflowInstanceId(), WorkflowNotificationType.BroadcastToDisLog);
        }
    }
}

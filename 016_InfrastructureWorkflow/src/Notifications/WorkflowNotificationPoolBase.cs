/*
 * Keeps the pending notifications of one master workflow, numbers them in order, and broadcasts
 * their arrival and removal through NotificationServer. Each addition to Notifications gets a
 * sequence id that also updates CurrentId. A background thread started in the constructor runs
 * PublishProcess, which sends one "available" message carrying the latest id whenever that id
 * differs from the last one sent. Removals are grouped under a batch id and published together
 * when the batch closes; registered callbacks then run on a separate task. A second dictionary
 * holds notifications waiting for completion, which are moved and cleared on their own and never
 * published.
 */
using Infrastructure.Common;
using Infrastructure.Common.Identity;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Server.BackGroundThread;
using Infrastructure.Server.Notification;
using Infrastructure.Workflow.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Infrastructure.DataContract;

namespace Infrastructure.Workflow.Notifications
{
    /// <summary>
    /// Classe qui gère les notifications workflow
    /// </summary>
    public abstract class WorkflowNotificationPoolBase : IWorkflowNotificationPool
    {
        /// <summary>
        /// Active notifications keyed by NotificationId; sequence ids, removal batches and
        /// publication act only on this set.
        /// </summary>
        protected ConcurrentDictionary<Guid, WorkflowNotification> Notifications { get; private set; }
        /// <summary>
        /// Notifications waiting for completion, keyed by NotificationId; adding or removing them
        /// assigns no sequence id and raises no event.
        /// </summary>
        protected ConcurrentDictionary<Guid, WorkflowNotification> NotificationsWaitingComplete { get; private set; }
        /// <summary>
        /// Notifications removed under each batch id, each paired with its response, held until
        /// PublishNotificationRemoved takes the whole list out.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, List<Tuple<WorkflowNotification, WorkflowNotificationResponse>>> _batchNotificationsRemoved =
            new ConcurrentDictionary<Guid, List<Tuple<WorkflowNotification, WorkflowNotificationResponse>>>();
        /// <summary>
        /// Callbacks registered in AddNotification, keyed by NotificationId; each entry is removed
        /// before its callback is invoked, so a callback runs at most once.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Action<WorkflowNotificationResponse>> _manageNotificationCallbacks =
            new ConcurrentDictionary<Guid, Action<WorkflowNotificationResponse>>();
        /// <summary>
        /// Sequence id sent in the last "available" message; it is compared with CurrentId to
        /// decide whether anything new must be published.
        /// </summary>
        protected long LastIdPublished;
        protected long CurrentId;
        /// <summary>
        /// Number of sequence ids assigned since the last "available" message; incremented in
        /// SetNotificationId and reset to zero when publishing.
        /// </summary>
        protected long NotificationCount;
        /// <summary>
        /// This class only reads the two channel names, passing them to NotificationServer.Publish.
        /// </summary>
        protected string NotificationAvailableChannel;
        protected string NotificationRemovedChannel;
        protected BackgroundThread BackgroundThread;
        /// <summary>
        /// Reads true once the background thread is no longer started; assigning true cancels the
        /// thread, and assigning false does nothing.
        /// </summary>
        public bool Exit { get { return !BackgroundThread.IsStarted; } set { if (value) { BackgroundThread.Cancel(); } } }

		#region IWorkflowNotificationPool Members
		public Guid MasterWorkflowInstanceId { get; protected set; }
        private readonly IdentityGenerator _identityGenerator;

        /// <summary>
        /// The events are created before the thread starts because the thread's exception handler
        /// raises ExceptionEvent. The dictionaries and generator come after Start, but
        /// PublishProcess touches only the counters, which are zero, so CanPublish returns false
        /// until a notification is added.
        /// </summary>
        protected WorkflowNotificationPoolBase(ThreadAffinityGroup threadAffinityGroup = ThreadAffinityGroup.Undefined)
        {
            ExceptionEvent = new WorkflowEventHandler<WorkflowNotificationExceptionEventArgs>();
            NotificationAddedEvent = new WorkflowEventHandler<WorkflowNotificationAddedEventArgs>();
            NotificationRemovedEvent = new WorkflowEventHandler<WorkflowNotificationRemovedEventArgs>();
            ServerBackgroundThreadParameters serverBackgroundThreadInfo = 
                new ServerBackgroundThreadParameters(PublishProcess, 0, System.Threading.ThreadPriority.BelowNormal, threadAffinityGroup);
            BackgroundThread = new ServerBackgroundThread(serverBackgroundThreadInfo);
            BackgroundThread.OnException.Event += (sender, exception) => ExceptionEvent.Raise(sender, new WorkflowNotificationExceptionEventArgs(exception));
            BackgroundThread.Start();
            Notifications = new ConcurrentDictionary<Guid, WorkflowNotification>();
            NotificationsWaitingComplete = new ConcurrentDictionary<Guid, WorkflowNotification>();
            _identityGenerator = new IdentityGenerator(0);
            _identityGenerator.ExceptionEvent.Event += OnIdentityException;
            CurrentId = 0;
            LastIdPublished = 0;
        }

		/// <summary>
		/// Turns an identity generator error into an ArithmeticException carrying its description,
		/// reported through ExceptionEvent with the generator as sender.
		/// </summary>
		private void OnIdentityException(object sender, JalsavanError error)
		{
            ExceptionEvent.Raise(_identityGenerator, new WorkflowNotificationExceptionEventArgs(new ArithmeticException(error.Description)));
        }

		/// <summary>
		/// Example: with CurrentId 7 and LastIdPublished 4, it publishes an "available" message
		/// with sequence 7 and records 7, so later runs do nothing until another id is assigned.
		/// </summary>
		private void PublishProcess()
		{
            long currentId;
			if(!CanPublish(out currentId)) return;
			PublishNotificationAvailable(currentId);
			RefreshLastPublishCounters(currentId);
        }

        /// <summary>
        /// CurrentId is read with Interlocked.Read because SetNotificationId writes it on other
        /// threads; any difference from LastIdPublished counts as new, not only an increase.
        /// </summary>
        protected virtual bool CanPublish(out long currentId)
        {
            currentId = Interlocked.Read(ref CurrentId);
            return LastIdPublished != currentId;
        }

        protected virtual void RefreshLastPublishCounters(long currentId)
        {
            LastIdPublished = currentId;
        }

        /// <summary>
        /// The message carries only the master id and the latest sequence id, not the notifications
        /// themselves.
        /// </summary>
        protected void PublishNotificationAvailable(long currentId)
        {
            ResetNotificationCount();
            var workflowNotificationAvailable = new WorkflowNotificationAvailable
            {
                MasterWorkflowInstanceId = MasterWorkflowInstanceId,
                NotificationSequenceId = currentId
            };
            NotificationServer.Publish(NotificationAvailableChannel, workflowNotificationAvailable);
        }

		/// <summary>
		/// Sorting comes before filtering and taking, so pages follow sequence order. With ids 1 to
		/// 10, FirstNotificationSequenceId 4 and MaxCount 3, it returns 4, 5 and 6. WaitingComplete
		/// selects the waiting-complete dictionary instead.
		/// </summary>
		public List<WorkflowNotification> GetNotifications(WorkflowGetNotifications getNotificationsInfo)
        {
            return (getNotificationsInfo.WaitingComplete ? NotificationsWaitingComplete : Notifications).Values
                .OrderBy(n => n.NotificationSequenceId)
                .Where(n => n.NotificationSequenceId >= getNotificationsInfo.FirstNotificationSequenceId)
                .Take(getNotificationsInfo.MaxCount)
                .ToList();
        }

        protected void SetNotificationId(WorkflowNotification notification)
		{
            // The generator returns the new sequence id and also writes CurrentId through the out
            // argument, and that write is what lets PublishProcess see a change.
            notification.NotificationSequenceId = _identityGenerator.GenerateId(out CurrentId);
            Interlocked.Increment(ref NotificationCount);
        }

        protected void ResetNotificationCount()
        {
            Interlocked.Exchange(ref NotificationCount, 0);
        }

        /// <summary>
        /// An empty WorkflowInstanceId is rejected, while an empty master id or NotificationId is
        /// filled in before the notification is stored.
        /// </summary>
        public virtual void AddNotification(WorkflowNotification notification, Action<WorkflowNotificationResponse> removeNotificationCallback = null) 
        {
            if(notification.WorkflowInstanceId == Guid.Empty)
            {
                throw new InvalidOperationException(string.Format("Cannot add this notification (WorkflowInstanceId = {0}, WorkflowType = {1})", notification.WorkflowInstanceId, notification.WorkflowType));
            }
            if (notification.MasterWorkflowInstanceId == Guid.Empty)
            {
                notification.MasterWorkflowInstanceId = MasterWorkflowInstanceId;
            }
            if(notification.NotificationId == Guid.Empty)
            {
                notification.NotificationId = Guid.NewGuid();
            }
            // A notification whose NotificationId is already present is not replaced and gets no
            // new sequence id. A callback is still registered if none exists for that id, and
            // NotificationAddedEvent is still raised.
            if (Notifications.TryAdd(notification.NotificationId, notification))
		    {
                SetNotificationId(notification);
            }
            if(removeNotificationCallback != null)
            {
                _manageNotificationCallbacks.TryAdd(notification.NotificationId, removeNotificationCallback);
            }
            // Handlers receive the object returned by Clone, not the stored reference.
            var cloneNotification = (WorkflowNotification) notification.Clone();
            NotificationAddedEvent.Raise(this, new  WorkflowNotificationAddedEventArgs(cloneNotification));
        }

        /// <summary>
        /// Removes one notification into the batch named by batchUniqueId, or into a fresh batch if
        /// none is given. With batchInProgress false, the batch is published at once. With true, it
        /// stays pending until a later call for the same batch omits the flag. The removed event is
        /// raised even when the id was not found.
        /// </summary>
        public void ManageNotification(Guid notificationId,
                                       IUserContext userContext = null,
                                       Guid? batchUniqueId = null,
                                       bool batchInProgress = false,
                                       WorkflowNotificationResponse response = null)
        {
            batchUniqueId = batchUniqueId ?? Guid.NewGuid();
            WorkflowNotification notification;
            if (Notifications.TryRemove(notificationId, out notification))
			{
                // The response is stored with the removed notification, so the callback for that
                // notification later receives it together with this user context.
                if(response != null) response.UserContext = userContext;
                _batchNotificationsRemoved.GetOrAdd(batchUniqueId.Value, _ => new List<Tuple<WorkflowNotification, WorkflowNotificationResponse>>()).Add(new Tuple<WorkflowNotification, WorkflowNotificationResponse>(notification, response));
            }
            if(!batchInProgress) PublishNotificationRemoved(batchUniqueId.Value);
			NotificationRemovedEvent.Raise(this, new WorkflowNotificationRemovedEventArgs(notificationId, batchUniqueId, batchInProgress));
        }

		public List<WorkflowNotification> ManageNotifications(Guid workflowInstanceId)
        {
            // The selection is materialized before removal, so the returned list still holds the
            // notifications that were removed.
            var notifications = Notifications.Values.Where(n => n.WorkflowInstanceId == workflowInstanceId).ToList();
            ManageNotifications(notifications);
            return notifications;
        }

        public void ManageNotifications(Guid workflowInstanceId, Guid notificationId)
        {
            ManageNotifications(Notifications.Values
                .Where(n => n.WorkflowInstanceId == workflowInstanceId)
                .Where(n => n.NotificationId == notificationId));
        }

        public void ManageNotifications(Guid workflowInstanceId, string notificationName)
        {
            ManageNotifications(Notifications.Values.Where(n => n.WorkflowInstanceId == workflowInstanceId).Where(n => n.NotificationName == notificationName));
        }

        /// <summary>
        /// Only notifications of this instance whose type appears in the given list are removed; an
        /// empty list selects none.
        /// </summary>
        public void ManageNotifications(Guid workflowInstanceId, params WorkflowNotificationType[] notificationTypeToRemove)
        {
            ManageNotifications(Notifications.Values.Where(n => n.WorkflowInstanceId == workflowInstanceId && notificationTypeToRemove.Contains(n.NotificationType)));
        }

        public bool MustManageNotifications(Guid workflowInstanceId)
        {
            return Notifications.Values.Any(n => n.WorkflowInstanceId == workflowInstanceId && n.MustManageNotification);
        }

        public bool MustManageNotificationsWaitingComplete(Guid workflowInstanceId)
        {
            return NotificationsWaitingComplete.Values.Any(n => n.WorkflowInstanceId == workflowInstanceId && n.MustManageNotification);
        }

        public WorkflowEventHandler<WorkflowNotificationAddedEventArgs> NotificationAddedEvent { get; private set; }
        public WorkflowEventHandler<WorkflowNotificationRemovedEventArgs> NotificationRemovedEvent { get; private set; }
        public WorkflowEventHandler<WorkflowNotificationExceptionEventArgs> ExceptionEvent { get; private set; }

        /// <summary>
        /// Waiting-complete entries are moved directly with their master id retargeted. Active
        /// entries are removed here, which publishes their removal from this pool. They are then
        /// passed to destination.AddNotification along with the callback taken from this pool.
        /// </summary>
        public void MoveNotifications(Guid workflowInstanceId, IWorkflowNotificationPool destination) 
        {
            foreach (var notificationWaitingComplete in NotificationsWaitingComplete.Values.Where(n => n.WorkflowInstanceId == workflowInstanceId))
            {
                RemoveNotificationWaitingComplete(notificationWaitingComplete);
                notificationWaitingComplete.MasterWorkflowInstanceId = destination.MasterWorkflowInstanceId;
                destination.AddNotificationWaitingComplete(notificationWaitingComplete);
            }
            foreach (var notification in Notifications.Values.Where(n => n.WorkflowInstanceId == workflowInstanceId))
            {
                // RemoveNotification takes the callback out before the removal is published, so
                // the callback does not fire here and travels with the notification instead.
                var onRemove = RemoveNotification(notification);
                notification.MasterWorkflowInstanceId = destination.MasterWorkflowInstanceId;
                destination.AddNotification(notification, onRemove);
            }
		}

		public WorkflowNotification GetNotification(Guid notificationId)
		{
            WorkflowNotification notification;
            Notifications.TryGetValue(notificationId, out notification);
            return notification;
        }

		private void PublishNotificationRemoved(Guid batchUniqueId)
        {
            List<Tuple<WorkflowNotification, WorkflowNotificationResponse>> notificationsWithResponse;
            // The batch list is taken out so it is published only once; an unknown or empty batch
            // publishes nothing.
            _batchNotificationsRemoved.TryRemove(batchUniqueId, out notificationsWithResponse);
			if (notificationsWithResponse == null || !notificationsWithResponse.Any()) return;
            var removedNotifications = notificationsWithResponse.Select(n => new WorkflowNotificationRemoved
            {
                MasterWorkflowInstanceId = n.Item1.MasterWorkflowInstanceId,
                WorkflowInstanceId = n.Item1.WorkflowInstanceId,
                NotificationId = n.Item1.NotificationId
            }).ToList();
            NotificationServer.Publish(NotificationRemovedChannel, removedNotifications);
            // Callbacks run on a separate task after the removal message is sent; notifications
            // without a registered callback are skipped.
            TaskManager.StartNew(_ => notificationsWithResponse.ForEach(notificationWithResponse =>
            {
                Action<WorkflowNotificationResponse> callback;
                if(!_manageNotificationCallbacks.TryRemove(notificationWithResponse.Item1.NotificationId, out callback)) return;
                callback(notificationWithResponse.Item2);
            }), new TaskParameter());
		}

        /// <summary>
        /// Opens one batch for all selected notifications, removing each with batchInProgress true,
        /// then closes it with Guid.Empty. AddNotification never stores an empty NotificationId, so
        /// that last call removes nothing and only publishes the batch. Three notifications thus
        /// yield one removal message listing all three.
        /// </summary>
        private void ManageNotifications(IEnumerable<WorkflowNotification> notifications)
        {
            var workNotifications = notifications.ToList();
            if (workNotifications.Count <= 0) return;
            var batchId = Guid.NewGuid();
            workNotifications.ForEach(notification => ManageNotification(notification.NotificationId, null, batchId, true, null));
            ManageNotification(Guid.Empty, null, batchId);
        }

	    /// <summary>
	    /// Returns the callback registered for the notification, or null if none was, after taking
	    /// it out of the callback table.
	    /// </summary>
	    private Action<WorkflowNotificationResponse> RemoveNotification(WorkflowNotification notification)
	    {
	        Action<WorkflowNotificationResponse> removeNotificationCallback;
	        _manageNotificationCallbacks.TryRemove(notification.NotificationId, out removeNotificationCallback);
            ManageNotification(notification.NotificationId, null);
	        return removeNotificationCallback;
	    }

        public void AddNotificationWaitingComplete(WorkflowNotification notification) 
        {
            // TryAdd leaves any existing entry with the same NotificationId in place.
            NotificationsWaitingComplete.TryAdd(notification.NotificationId, notification); 
        }

        public bool RemoveNotificationWaitingComplete(WorkflowNotification notification) 
        {
            WorkflowNotification removeNotification;
            return NotificationsWaitingComplete.TryRemove(notification.NotificationId, out removeNotification); 
        }

        public void ClearAllNotificationsWaitingComplete(Guid workflowInstanceId) 
        {
            // The selected entries are copied to a list before any of them is removed.
            foreach (var notificationWaitingComplete in NotificationsWaitingComplete.Values.Where(n => n.WorkflowInstanceId == workflowInstanceId).ToList())
            {
                WorkflowNotification notification;
                NotificationsWaitingComplete.TryRemove(notificationWaitingComplete.NotificationId, out notification);
            }
        }

        #endregion
    }
}

namespace Infrastructure.Workflow.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Notification;

    /// <summary>
    /// The workflow notification pool.
    /// </summary>
    public interface IWorkflowNotificationPool
    {
        /// <summary>
        /// Gets or sets a value indicating whether exit.
        /// </summary>
        bool Exit { get; set; }

        /// <summary>
        /// Gets the notifications.
        /// </summary>
        /// <param name="getNotificationsInfo">Info de recuperation des notifications
        /// </param>
        /// <returns>The list of notifications</returns>
        List<WorkflowNotification> GetNotifications(WorkflowGetNotifications getNotificationsInfo);

        /// <summary>
        /// Adds a notification.
        /// </summary>
        /// <param name="notification">The notification to add.</param>
        /// <param name="removeNotificationCallback">The remove notification callback</param>
        void AddNotification(WorkflowNotification notification, Action<WorkflowNotificationResponse> removeNotificationCallback = null);

        /// <summary>
        /// Gère une notification sur liste pour cet instance.
        /// </summary>
        /// <param name="notificationId">The notification unique id</param>
        /// <param name="userContext">The instance user context.</param>
        /// <param name="batchUniqueId">The batch Id for this notification</param>
        /// <param name="batchInProgress">This notification is managed with another in a batch</param>
        /// <param name="response">When workflow is part of a slave one</param>
        void ManageNotification(Guid notificationId, IUserContext userContext = null, Guid? batchUniqueId = null, bool batchInProgress = false, WorkflowNotificationResponse response = null);

        /// <summary>
        /// Gère les notifications sur liste pour cet instance.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow's instance id.</param>
        List<WorkflowNotification> ManageNotifications(Guid workflowInstanceId);

        /// <summary>
        /// Gère les notifications pour un identifiant.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow's instance id.</param>
        /// <param name="notificationId">The notification unique identifier.</param>
        void ManageNotifications(Guid workflowInstanceId, Guid notificationId);

        /// <summary>
        /// Gère les notifications pour un identifiant.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow's instance id.</param>
        /// <param name="notificationName">The name of the notification.</param>
        void ManageNotifications(Guid workflowInstanceId, string notificationName);

        /// <summary>
        /// Gère les notifications pour un liste de type.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow's instance id.</param>
        /// <param name="notificationTypeToRemove">Notifications type to manage from the pool</param>
        void ManageNotifications(Guid workflowInstanceId, params WorkflowNotificationType[] notificationTypeToRemove);

        /// <summary>
        /// Indicates if notification has to be managed.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow's instance id.</param>
        /// <returns>True if notifications have to be managed.</returns>
        bool MustManageNotifications(Guid workflowInstanceId);

        /// <summary>
        /// Indicates if notification has to be managed.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow's instance id.</param>
        /// <returns>True if notifications have to be managed.</returns>
        bool MustManageNotificationsWaitingComplete(Guid workflowInstanceId);

        /// <summary>
        /// Gets a pointer to the notification added event handler.
        /// </summary>
        WorkflowEventHandler<WorkflowNotificationAddedEventArgs> NotificationAddedEvent { get; }

        /// <summary>
        /// Gets a pointer to the notification removed event handler.
        /// </summary>
        WorkflowEventHandler<WorkflowNotificationRemovedEventArgs> NotificationRemovedEvent { get; }

        /// <summary>
        /// Gets the notification exception event.
        /// </summary>
        WorkflowEventHandler<WorkflowNotificationExceptionEventArgs> ExceptionEvent { get; }

        /// <summary>
        /// Move notifications
        /// </summary>
        /// <param name="workflowInstanceId">Notification workflow instance id</param>
        /// <param name="destination">Workflow notification destination pool</param>
        void MoveNotifications(Guid workflowInstanceId, IWorkflowNotificationPool destination);

        /// <summary>
        /// Gets the master workflow  instance id.
        /// </summary>
        Guid MasterWorkflowInstanceId { get; }

        /// <summary>
        /// Retrieve a notification from His unique id.
        /// </summary>
        /// <param name="notificationId">The notifiction id.</param>
        /// <returns>The notification found.</returns>
        WorkflowNotification GetNotification(Guid notificationId);

        /// <summary>
        /// Add the notification for waiting complete manage.
        /// </summary>
        /// <param name="notification">The notification to add</param>
        void AddNotificationWaitingComplete(WorkflowNotification notification);

        /// <summary>
        /// Remove the notification from waiting complete manage.
        /// </summary>
        /// <param name="notification">The notification to remove</param>
        /// <returns>true if notification has found and remove.</returns>
        bool RemoveNotificationWaitingComplete(WorkflowNotification notification);

        /// <summary>
        /// Clear all notification of the instance.
        /// </summary>
        /// <param name="workflowInstanceId">The instance to remove.</param>
        void ClearAllNotificationsWaitingComplete(Guid workflowInstanceId);
    }
}

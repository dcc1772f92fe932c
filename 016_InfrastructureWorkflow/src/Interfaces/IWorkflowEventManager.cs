namespace Infrastructure.Workflow.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Error;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Notification;
    using Infrastructure.Workflow.EventArguments;

    /// <summary>
    /// Workflow event manager
    /// </summary>
    public interface IWorkflowEventManager
    {
        /// <summary>
        /// Gets or sets the notification pool.
        /// </summary>
        IWorkflowNotificationPool NotificationPool { get; set; }

        /// <summary>
        /// Envoi une notification bloquante à l'écran.
        /// </summary>
        /// <param name="notification">La notification à envoyer</param>
        /// <returns>La réponse de la notification envoyée</returns>
        WorkflowNotificationResponse SendBlockingNotification(WorkflowNotification notification);

        /// <summary>
        /// Send a blocking notification of data to the screen.
        /// </summary>
        /// <param name="requestName">The request name</param>
        /// <param name="notificationObject">The notification object</param>
        /// <typeparam name="TResponse">Type de la reponse attendue</typeparam>
        /// <returns>The notification response</returns>
        WorkflowNotificationResponse<TResponse> SendBlockingRequestDataNotification<TResponse>(string requestName, object notificationObject)
            where TResponse : class;

        /// <summary>
        /// Send a blocking notification of data to the screen.
        /// </summary>
        /// <param name="requestName">The request name</param>
        /// <param name="notificationObject">The notification object</param>
        void SendBlockingRequestDataNotification(string requestName, object notificationObject);

        /// <summary>
        /// Complete workflow scheduler
        /// </summary>
        void CompleteWorkflowScheduler(Guid instanceUniqueId);

        /// <summary>
        /// Envoi une notification unique à l'écran.
        /// </summary>
        /// <param name="notification">La notification à envoyer</param>
        /// <param name="toMasterWorkflow">Is destination is on the master workflow</param>
        /// <param name="onRemoveNotificationCallback">The method to be called when to manage the notification is done</param>
        void SendUniqueNotification(WorkflowNotification notification, bool toMasterWorkflow = false, Action<WorkflowNotificationResponse> onRemoveNotificationCallback = null);

        /// <summary>
        /// Envoi une notification à l'écran.
        /// </summary>
        /// <param name="notification">La notification à envoyer</param>
        /// <param name="toMasterWorkflow">Is destination is on the master workflow</param>
        void SendNotification(WorkflowNotification notification, bool toMasterWorkflow = false);

        /// <summary>
        /// Envoi une notification de validation au ihm
        /// </summary>
        /// <param name="requestName">Le nom de la requete.</param>
        /// <param name="notificationObject">L'objet à envoyer avec la requête.</param>
        /// <param name="validationJalsavanError">validationJalsavanError associé</param>
        /// <param name="notificationIdentifier">notificationIdentifier to use</param>
        /// <param name="mustManageNotification">mustManageNotification</param>
        void SendValidationNotification(string requestName, object notificationObject, ValidationJalsavanError validationJalsavanError, NotificationIdentifier? notificationIdentifier = null, bool mustManageNotification = false);

        /// <summary>
        /// Manage the IHM response results with the specific instance.
        /// </summary>
        /// <param name="response">The response</param>
        /// <param name="userContext">The user context</param>
        /// <param name="batchUniqueId">The batch Id for this notification</param>
        /// <param name="batchInProgress">This notification is managed with another in a batch</param>
        void ManageNotification(WorkflowNotificationResponse response, IUserContext userContext, Guid? batchUniqueId, bool batchInProgress);

        /// <summary>
        /// Reprends un bookmark.
        /// </summary>
        /// <param name="bookmarkName">Le nom du bookmark.</param>
        /// <param name="value">La valeur de retour.</param>
        void ResumeBookmark(string bookmarkName, object value);

        /// <summary>
        /// Gère une notification donnée.
        /// </summary>
        /// <param name="notificationName">Le nom de la notification.</param>
        void ManageNotification(string notificationName);

        /// <summary>
        /// Gère une notification donnée.
        /// </summary>
        /// <param name="notificationId">Le notification unique id</param>
        void ManageNotification(Guid notificationId);

        /// <summary>
        /// Gère toutes les notifications.
        /// </summary>
        void ManageAllNotifications();

        /// <summary>
        /// Gère toutes les notifications de dispensation.
        /// </summary>
        void ManageDisNotifications();

        /// <summary>
        /// Gère toutes les notifications de synchronisation de dispensation.
        /// </summary>
        void ManageDisSyncNotificationsFromMasterWorkflow();

        /// <summary>
        /// Manage error notifications in error bag.
        /// </summary>
        void ManageErrorNotifications();

        /// <summary>
        /// Manage dur vigilance notifications in dur vigilance bag.
        /// </summary>
        void ManageDurVigilanceNotifications();

        /// <summary>
        /// Manage notification with destination in broadcast notification bag in the pharmacy workflow.
        /// </summary>
        void ManageDisBroadcastNotifications();

        /// <summary>
        /// Gets the request data event handler.
        /// </summary>
        WorkflowEventHandler<RequestDataEventArgs> RequestDataEvent { get; }

        /// <summary>
        /// Gets the closable changed event handler.
        /// </summary>
        WorkflowEventHandler<ClosableChangedEventArgs> ClosableChangedEvent { get; }

        /// <summary>
        /// Gets the event handler for emitting events to and from a workflow.
        /// </summary>
        WorkflowEventHandler<WorkflowServerEventArgs> WorkflowEvent { get; }

        /// <summary>
        /// Gets the event handler for emitting events on the Workflow List.
        /// </summary>
        WorkflowEventHandler<WorkflowUpdateAssociatedInfoArgs> WorkflowAssociatedInfoEvent { get; }

        /// <summary>
        /// Gets the event handler for emitting events on the Workflow List, when Workflow's part of List are updated
        /// </summary>
        WorkflowEventHandler<WorkflowUpdateTagsEventArgs> WorkflowUpdateTagsEvent { get; }

        /// <summary>
        /// Gets the add stash data event.
        /// </summary>
        WorkflowEventHandler<StashDataEventArgs> AddStashDataEvent { get; }

        /// <summary>
        /// Gets the remove stash data event.
        /// </summary>
        WorkflowEventHandler<StashDataEventArgs> RemoveStashDataEvent { get; }

        /// <summary>
        /// Gets the get stash data event.
        /// </summary>
        WorkflowEventHandler<StashDataEventArgs> GetStashDataEvent { get; }

        /// <summary>
        /// Gets the user context changed event.
        /// </summary>
        WorkflowEventHandler<StashDataEventArgs> UserContextChangedEvent { get; }

        /// <summary>
        /// Gets the can cancel workflow changed event.
        /// </summary>
        WorkflowEventHandler<CanCancelWorkflowEventArgs> CanCancelWorkflowChangedEvent { get; }

        /// <summary>
        /// Gets the event handler for emitting events to and from a workflow.
        /// </summary>
        WorkflowEventHandler<WorkflowServerEventArgs> WorkflowDsqEvent { get; }

        /// <summary>
        /// Gets the event handler for emitting events to and from a workflow.
        /// </summary>
        WorkflowEventHandler<MasterWorkflowDataContractChangedEventArgs> MasterWorkflowDataContractChangedEvent { get; }

        /// <summary>
        /// Gets the complete workflow scheduler event handler.
        /// </summary>
        WorkflowEventHandler<CompleteWorkflowSchedulerEventArgs> CompleteWorkflowSchedulerEvent { get; }

        /// <summary>
        /// Gets the activity state changed event handler.
        /// </summary>
        WorkflowEventHandler<ActivityStateArgs> ActivityStateChangedEvent { get; }

        /// <summary>
        /// Gets the MasterWorkflowHandleCustomActionEvent.
        /// </summary>
        WorkflowEventHandler<MasterWorkflowHandleCustomActionEventArgs> MasterWorkflowHandleCustomActionEvent { get; }

        /// <summary>
        /// Gets the AllMasterWorkflowDataContractChanged event handler.
        /// </summary>
        WorkflowEventHandler<AllMasterWorkflowDataContractChangedEventArgs> AllMasterWorkflowDataContractChangedEvent { get; }

        /// <summary>
        /// Gets a method for retrieving the corresponding workflow instance id.
        /// </summary>
        Func<Guid> GetWorkflowInstanceId { get; }

        /// <summary>
        /// Is cancel request.
        /// </summary>
        bool IsCancelled { get; }

        /// <summary>
        /// Sends a user context changed event.
        /// </summary>
        void UserContextChanged();

        /// <summary>
        /// Demande une donnée à l'écran.
        /// </summary>
        /// <param name="requestName">Le nom de la requête</param>
        /// <param name="defaultValue">La valeur par défaut.</param>
        /// <param name="validation">validation</param>
        /// <param name="userContextSensitive">Une requête est elle liée au profil utilisateur ?</param>
        /// <param name="useBookmark">Une requête est elle lié a l'utilisation d'un bookmark ?</param>
        /// <param name="specificChanel">Envoie un channel specifique avec le G pour les notifications.</param>
        /// <returns>La valeur retournée.</returns>
        object RequestData(string requestName, object defaultValue, ValidationJalsavanError validation = null, bool userContextSensitive = false, bool useBookmark = false, string specificChanel = null);

        /// <summary>
        /// Envoie une donnée à l'écran.
        /// </summary>
        /// <param name="requestName">Le nom de la requête</param>
        /// <param name="value">La valeur à envoyer.</param>
        void SetData(string requestName, object value);

        /// <summary>
        /// Send a cancel request notification.
        /// </summary>
        /// <param name="requestName">The request name</param>
        void CancelRequest(string requestName);

        /// <summary>
        /// Cancel any pending request.
        /// </summary>
        /// <param name="sendKillWorkflowMessageToNotification">sendKillWorkflowMessageToNotification</param>
        void CancelAll(bool sendKillWorkflowMessageToNotification);

        /// <summary>
        /// Retrieve stash data.
        /// </summary>
        /// <param name="requestName">The stash request name</param>
        /// <returns>The stashed result found</returns>
        object RetrieveStashData(string requestName);
    }
}

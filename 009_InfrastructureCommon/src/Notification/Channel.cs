namespace Infrastructure.Common.Notification
{
    /// <summary>
    /// Holds names of channels that modules may use for receiving notifications.
    /// </summary>
    public static class Channel
    {
        /// <summary>
        /// Indicates the printing channel name.
        /// </summary>
        public const string PrintingChannelName = "Printing";
        
        /// <summary>
        /// Indicates the register channel.
        /// </summary>
        public const string Register = @"/Pharmacy/Register";
        
        /// <summary>
        /// Indicates the workflow notification channel.
        /// </summary>
        public const string WorkflowNotification = @"/{0}/WorkflowNotification";
        
        /// <summary>
        /// Indicates the prescription notification channel.
        /// </summary>
        public const string PrescriptionNotification = @"/{0}/PrescriptionNotification";

        /// <summary>
        /// Indicates the patient notification channel.
        /// </summary>
        public const string PatientNotification = @"/{0}/PatientNotification";

        /// <summary>
        /// Indicates the Note notification channel.
        /// </summary>
        public const string NoteNotification = @"/{0}/NoteNotification";

        /// <summary>
        /// Indicates the ScheduledTransaction channel.
        /// </summary>
        public const string ScheduledTransaction = @"/{0}/ScheduledTransaction";

        /// <summary>
        /// The patient search result notification channel.
        /// </summary>
        public const string PatientSearchResultNotification = @"/{0}/PatientSearchResult";

        /// <summary>
        /// The short title of the notification channel.
        /// </summary>
        public const string PharmacyNotificationChannelName = "PharmacyNotification";

        /// <summary>
        /// Indicates the messaging notification channel.
        /// </summary>
        public const string MessagingNotification = @"/{0}/MessagingNotification";

        /// <summary>
        /// Indicates the print job channel.
        /// </summary>
        public const string Printing = @"/{0}/Printing/{1}/{2}";

        /// <summary>
        /// Indicates the inventory channel.
        /// </summary>
        public const string Inventory = @"/{0}/Inventory";

        /// <summary>
        /// A channel used for workflow instance milestone update status.
        /// </summary>
        public const string WorkflowMilestoneUpdate = @"/{0}/WorkflowMilestoneUpdate";

        /// <summary>
        /// Indicates the WorkflowRequestData channel.
        /// </summary>
        public const string WorkflowRequestData = @"/{0}/WorkflowRequestData/{1}/{2}";

        /// <summary>
        /// Indicates the WorkflowMasterEnd channel.
        /// </summary>
        public const string WorkflowMasterEnd = @"/{0}/WorkflowMasterEnd/{1}";

        /// <summary>
        /// Indicates the WorkflowSlaveCreate channel.
        /// </summary>
        public const string WorkflowSlaveCreate = @"/{0}/WorkflowSlaveCreate/{1}";

        /// <summary>
        /// Indicates the WorkflowSlaveEnd channel.
        /// </summary>
        public const string WorkflowSlaveEnd = @"/{0}/WorkflowSlaveEnd/{1}";

        /// <summary>
        /// Indicates the WorkflowNotificationAvailable channel.
        /// </summary>
        public const string WorkflowNotificationAvailable = @"/{0}/WorkflowNotificationAvailable/{1}";

        /// <summary>
        /// Indicates the WorkflowNotificationRemoved channel.
        /// </summary>
        public const string WorkflowNotificationRemoved = @"/{0}/WorkflowNotificationRemoved/{1}";

        /// <summary>
        /// Indicates the WorkflowNotificationAvailable channel.
        /// </summary>
        public const string WorkflowNotificationAvailablePublic = @"/{0}/WorkflowNotificationAvailable";

        /// <summary>
        /// Indicates the WorkflowNotificationRemoved channel.
        /// </summary>
        public const string WorkflowNotificationRemovedPublic = @"/{0}/WorkflowNotificationRemoved";

        /// <summary>
        /// Indicates the public channel to which workflow events will be broadcasted.
        /// </summary>
        public const string BroadcastedEvent = @"/{0}/WorkflowEvent";

        /// <summary>
        /// Indicates the WorkflowEvent channel.
        /// </summary>
        public const string WorkflowEvent = @"/{0}/WorkflowEvent/{1}"; 
        
        /// <summary>
        /// Inversion of Control - Indicates the workflow prescription service persisted channel.
        /// </summary>
        public const string WorkflowPrescriptionServicePersisted = @"/{0}/WorkflowPrescriptionServicePersisted/{1}";

        /// <summary>
        /// Indicates the receive dispensing machine message channel.
        /// </summary>
        public const string ReceiveDispenserMessage = @"/{0}/Dispensing/ReceiveMessage/{1}";

        /// <summary>
        /// A fill request channel.
        /// </summary>
        public const string FillRequest = @"/{0}/Dispensing/FillRequest/{1}/{2}";

        /// <summary>
        /// Indicates the DSQ channel.
        /// </summary>
        public const string WorkflowDsq = @"/{0}/DSQ/{1}";

        /// <summary>
        /// The compliance pack notification channel.
        /// </summary>
        public const string CompliancePackNotification = @"/{0}/CompliancePack";

        /// <summary>
        /// Indicates the Secure Messaging Notification channel.
        /// </summary>
        public const string SecureMessagingNotification = @"/{0}/SecureMessaging/{1}";
        
        /// <summary>
        /// The check fax inbox notification channel.
        /// </summary>
        public const string CheckFaxInbox = @"/{0}/CheckFaxInbox";
        
        /// <summary>
        /// TorsaTro Pending Transaction Notification
        /// </summary>
        public const string TorsaTroPendingTransactionNotification = @"/{0}/TorsaTro";

        /// <summary>
        /// Indicates the SendToPacmed channel.
        /// Sends a prescription from the icho to the PacMed Dispensing Machine using the Connected Care Stream Pacmed EndPoint.
        /// </summary>
        public const string SendToPacmed = @"/{0}/Dispensing/SendToPacmed/{1}/{2}";

        /// <summary>
        /// Indicates the SendToScriptFlow channel.
        /// Sends a prescription from the icho to the SynMed Dispensing Machine via the RabbitMq messaging platform where a Script Flow application subscribes to the topic.
        /// </summary>
        public const string SendToSynMed = @"/{0}/Dispensing/SendToSynMed/{1}/{2}";

        /// <summary>
        /// Indicates the GetWorkOrderStatus channel.
        /// Gets an external work order status. This is used to get the latest order status during prescription tasks from the dispensing station.
        /// </summary>
        public const string GetWorkOrderStatus = @"/{0}/Dispensing/GetWorkOrderStatus/{1}/{2}";

        /// <summary>
        /// Channel for Agenda Notification
        /// </summary>
        public const string SendAgendaNotification = @"/{0}/Agenda/Reminder";

        /// <summary>
        /// Channel for Agenda Notification
        /// </summary>
        public const string InvalidateAgendaNotification = @"/{0}/Agenda/Reminder/Invalidate";

        /// <summary>
        /// Channel for Agenda Notification
        /// </summary>
        public const string AgendaNotificationAddReminder = @"/{0}/Agenda/Reminder/Add";

        /// <summary>
        /// The CdmModule provider status channel.
        /// </summary>
        public const string ProviderStatusDataAvailable = @"/ProviderStatus/DataAvailable";

        /// <summary>
        /// The provider status channel to refresh the client local cache.
        /// </summary>
        public const string RefreshClientProviderStatus = @"/ProviderStatus/RefreshClientProviderStatus";

        /// <summary>
        /// The single or multi instance Workflow Server channel.
        /// </summary>
        public const string WorkflowServerStarted = @"/WorkflowServerStarted";

        /// <summary>
        /// Indicates the channel used for notifying any changes done to the CDM configuration.
        /// </summary>
        public const string CdmConfigurationChanged = @"/Cdm/ConfigurationChanged";

        /// <summary>
        /// Indicates the channel used for notifying any changes done to the Card in release-mgmt db.
        /// </summary>
        public const string CdmCardChanged = @"/Cdm/CardChanged";  


    }
}

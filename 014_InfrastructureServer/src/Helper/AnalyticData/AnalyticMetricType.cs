namespace Infrastructure.Server.Helper.AnalyticData
{
    /// <summary>
    /// Most members take implicit sequential values. Inserting or removing a member shifts every
    /// later value until the next explicit one.
    /// </summary>
    public enum AnalyticMetricType
    {
        //Server
        WorkflowCreationCount = 0,                  

        DsqMessageResponseTime,

        ExternalSystemMessageCount,

        ExternalSystemMessageTime,

        WorkflowFailure,

        //WorkProgressionServer
        WorkflowCompletionTime,

        WorkflowCompletionCount,

        SQLQueryTime,

        ReportGenerationCount,

        ReportGenerationTime,

        TransactionExtractionTime,

        TransactionExtractionCount,

        LeaderChangeCount,

        //PreAuthorizedRefillProcessor
        ProcessNewRequests,
            

        ProcessNewRequestsCount,
            
        ProcessNewRequestsType,
        
        PublishPendingPreAuthorizedRefills,
        
        PublishPendingPreAuthorizedRefillsCount, //Pending Prescriptions
        
        PublishPendingErars, //Refills pending reimbursement
        
        PublishPendingErarsCount, 
        
        PublishPendingRxRequests,

        PublishReminder,  // Notification pending for end of day reminders
        
        AppointmentsToProcess,

        InvalidateAppointments,

        CommerceInitializationProcess,

        // AutomaticResetRamqAndEmailPassword
        AutoResetRamqPwd,

        // ResetConfigurationReducedFee
        ResetConfigReducedFee,                  

        // UbiWsPatient
        GetPrescription,                        // Number of prescription to find per call

        GetPrescriptionAdvanced,                // Number of prescription to find per call

        GetPatient,                             // Number of patient to find per call

        // VelocityWrapper
        GetPatientTime,                         // Time to get a patient 
        GetExternalProviderTime,                // Time to get an external provider

        // QueueableTransactionProcessor (eMARApi)
        EnqueueTask,                            // Time to insert an task in the queue

        DequeueTask,                            // Time to get the next tasks at a period of time

        // QueueableTaskPrunerChron
        ItemsPurgedCount,                       // Total of deleted tasks

        ItemsPurgedTime,                        // Time to delete tasks

        // CyvivexSharedSvcs                           
        UssProcessRequest,                      // The queueable engine passes each request throw that method

        UssProcessRequestTime,                  // Time to process a single queued item

        TorsaTroQueueWaiting,
            
        TorsaTroQueueInProgress,
            
        TorsaTroQueueCompleted,
            
        TorsaTroQueueAborded,
            
        TorsaTroQueueCompletedWithErrors,
        
        FacadeTime,

        FacadeCount,

        DurAnalysisDuration,

        DurAnalysisCount,

        PublishPendingDocuments,

        PublishPendingDocumentsCount,

        TorsaTroSyncConsent,

        TemporaryBanClaimServerAddress,
            
        LoginAttempt,

        SignalRConnection,

        PrintingAgentPing,
            

        SignalROnConnected,

        SignalROnReconnected,
            

        SignalROnDisconnected,

        SignalRPublishedMessages,

        CyvivexStarted,

        CyvivexClosed,
        Count,
        Weight,
        MaxWeight,
        AvgWeight,

        /// <summary>
        /// Number of Tasks in the DefaultScheduler thread pool.
        /// </summary>
        ResponsiveTotal,
        /// <summary>
        /// Number of idle Tasks in the DefaultScheduler thread pool.
        /// </summary>
        ResponsiveIdle,
        /// <summary>
        /// Number of blocked Tasks in the DefaultScheduler thread pool.
        /// </summary>
        ResponsiveBlocked,
        /// <summary>
        /// Number of Tasks in the background thread pool.
        /// </summary>
        BatchTotal,
        /// <summary>
        /// Number of idle Tasks in the background thread pool.
        /// </summary>
        BatchIdle,
        /// <summary>
        /// Number of blocked Tasks in the background thread pool.
        /// </summary>
        BatchBlocked,

        /// <summary>
        /// Members before this one run contiguously from 0 up to BatchBlocked at 69, so this
        /// explicit 70 follows on with no gap. Adding a member anywhere above pushes BatchBlocked
        /// to 70. C# accepts duplicate enum values without error, so both members would then share
        /// the value 70.
        /// </summary>
        WorkflowServerHealthCheckFail = 70,

        WorkflowServerHealthCheckDuration = 71,

        /// <summary>
        /// Members after this one continue implicitly: NewRequest is 73, TimeoutRequest is 74, and
        /// so on.
        /// </summary>
        SchedulerNbItems = 72

        , ///<summary>
        /// Nouvelle requete pour Scheduler
        /// </summary>
        NewRequest,

        ///<summary>
        /// Requete pour le scheduler exprirée.
        /// </summary>
        TimeoutRequest,

        RequestTotalTime,

        LogOn,

        ReplayTransaction,

        RecoveredAmount,

        TimeForALoop,

        SMSActivationRequest,

        SMSActivated,

        ResetPasswordBySmsCount,

        MobilePhoneNumberReminderRefusalCount,

        MobilePhoneNumberReminderPostponedCount,

        SMSPatientRequest,

        EmailPatientRequest,

        DevicePatientRequest,

        GetNotificationStatusTime,

        GetNotificationStatusType,

        EmailUnsubscribe,

        PatientRegistrationConfirmed,

        PatientRegistrationUnlinked,

        PharmacyLinkMessageName,

        PharmacyLinkMessageTime,

        PharmacyLinkTenantChannelException,

        PharmacyLinkMessageSent,

        PharmacyLinkMessageSentTime,

        AppointmentSlotCreation,

        AppointmentSlotDeletion,

        AppointmentBooked,

        AppointmentCancelled,

        ProviderStatusClientDataCheckReception,

        ProviderStatusCentralDataChanges,

        SqlJobDurationMinutes
    }
}

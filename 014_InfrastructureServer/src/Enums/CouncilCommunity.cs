using Infrastructure.Server.Resources;

namespace Infrastructure.Server.Enums
{

    public enum CouncilCommunity
    {
        [CyvivexServerWindowsServiceFeature()] 
        Default,

        #region TORSATRO WindowsService

        [TorsaTroWindowsServiceFeature()] 
        TorsaTroTaskQueue,

        [TorsaTroWindowsServiceFeature()] 
        TorsaTroPooling,

        [TorsaTroWindowsServiceFeature()] 
        TorsaTroWebSync,

        [TorsaTroWindowsServiceFeature()] 
        TorsaTroPatientSync,

        [TorsaTroWindowsServiceFeature()] 
        TorsaTroPatientFetchPreAuthorizedRefill,

        [TorsaTroWindowsServiceFeature()]
        TorsaTroNotificationClientWorker,
        
        #endregion
        #region CYVIVEX SERVER WindowsService
        [CyvivexServerWindowsServiceFeature()] 
        CommmerceTaskQueue,

        [CyvivexServerWindowsServiceFeature()] 
        AutoResetThirdPartyConfiguration,

        #endregion
        #region USS WindowsService

        [USSWindowsServiceFeature()] 
        EmarService,

        [USSWindowsServiceFeature()] 
        CyvivexSharedServices,

        #endregion

        #region AGENDA WindowsService

        [AgendaWindowsServiceFeature()]
        AgendaNotification,

        #endregion

		#region CYVIVEX SERVER WindowsService

		[CyvivexServerWindowsServiceFeature()] 
        InventoryMinMaxTaskQueuer,

		[CyvivexServerWindowsServiceFeature()]
		DeleteObsoleteTenantWorker,

	    [CyvivexServerWindowsServiceFeature()]
	    WorkflowServerHealthCheckService,

		#endregion
		#region PHARMACYLINK WindowsService

		[PharmacyLinkWindowsServiceFeature()]
		PharmacyLinkTaskService,

		#endregion
		#region CYVIVEX SERVER WindowsService

		[CyvivexServerWindowsServiceFeature()]
        ProviderStatusService,

        #endregion
        #region AGENDA WindowsService

        [AgendaWindowsServiceFeature()]
        DailyPatientAppointmentReminder,

        [AgendaWindowsServiceFeature()]
        AppointmentReminder,

        #endregion

        #region CYVIVEX SERVER WindowsService
        [CyvivexServerWindowsServiceFeature()]
        NotificationStatus,

        [CyvivexServerWindowsServiceFeature()]
        SqlJobHistoryWorker,

        [CyvivexServerWindowsServiceFeature()]
        PendingTransactionDsqAutoStarter,
        #endregion

        #region Onboarding WindowsService
        [CyvivexServerWindowsServiceFeature()]
        TrainingLessonsProcessorService,

        [CyvivexServerWindowsServiceFeature()]
        DeliveryStatus,

        [CyvivexServerWindowsServiceFeature()]
        RefillReminder,
        #endregion

        #region Data Importer WindowsService

        [CyvivexServerWindowsServiceFeature()]
        Salesforce,

        #endregion
        #region ORDERING WindowsService
        [OrderingWindowsServiceFeature()]
        OrderingJobPicker,

        [OrderingWindowsServiceFeature()]
        OrderingStoreJobCreation,

        [OrderingWindowsServiceFeature()]
        OrderingDailyJob
        #endregion
    }
}

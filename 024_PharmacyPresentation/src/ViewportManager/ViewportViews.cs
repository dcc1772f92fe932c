namespace Pharmacy.Presentation.ViewportManager
{
    /// <summary>
    /// Defines the set of allowed viewport views that can be bind to a particular declared viewport.
    /// </summary>
    public enum ViewportViews
    {
        /// <summary>
        /// Not set
        /// </summary>
        None, 

        /// <summary>
        /// The fast user access view.
        /// </summary>
        FastUserAccessView,

        /// <summary>
        /// The scanned image view
        /// </summary>
        ScannedImageView,

        /// <summary>
        /// The full shell view.
        /// </summary>
        Shell,

        /// <summary>
        /// Help view
        /// </summary>
        Help,

        /// <summary>
        /// Patient read part of the patient view.
        /// It's displayed along the patient write part.
        /// </summary>
        PatientRead,
        
        /// <summary>
        /// Patient search part of the patient view.
        /// </summary>
        PatientSearch,

        /// <summary>
        /// Patient DIS search part of the patient view.
        /// </summary>
        PatientDisSearch,

        /// <summary>
        /// Patient observation view.
        /// </summary>
        PatientObservation,

        /// <summary>
        /// Patient messages view.
        /// </summary>
        PatientMessages,

        /// <summary>
        /// Prescription view.
        /// </summary>
        PrescriptionRead,

        /// <summary>
        /// Prescription display Rx profile view.
        /// </summary>
        PrescriptionDisplayRxProfile,

        /// <summary>
        /// Prescription DUR view
        /// </summary>
        PrescriptionRequestDUR,

        /// <summary>
        /// Prescription print label view
        /// </summary>
        PrescriptionPrintLabel,

        /// <summary>
        /// Prescription display Rx Distribution Detail view.
        /// </summary>
        PrescriptionDisplayRxDisDetail,

        /// <summary>
        /// Prescription display Rx Other Distribution Detail view.
        /// </summary>
        PrescriptionRxDisOtherDetail,

        /// <summary>
        /// Prescription search criteria
        /// </summary>
        PrescriptionDisplayRxSearchCriteria,

        /// <summary>
        /// Prescription full profile view.
        /// </summary>
        PrescriptionRxProfile,

        /// <summary>
        /// Patient Rx profile
        /// </summary>
        PrescriptionRxProfileForPatientSecondaryPhnRxList,

        /// <summary>
        /// Patient Rx profile
        /// </summary>
        PrescriptionRxProfileForPatientSecondaryPhnRxDetails,

        /// <summary>
        /// Rx DIS History summaries and Details
        /// </summary>
        PrescriptionRxDisHistoryDetailsInfo,

        /// <summary>
        /// Prescription DIS dispense view.
        /// </summary>
        PrescriptionDisDispense,

        /// <summary>
        /// Administers the service shortcut.
        /// </summary>
        PrescriptionDispenseInstruction,

        /// <summary>
        /// Prescription refusal 
        /// </summary>
        PrescriptionRefusal,

        /// <summary>
        /// Profile simulator view
        /// </summary>
        ProfileSimulatorView,

        /// <summary>
        /// The note browser view.
        /// </summary>
        NoteBrowser,

        /// <summary>
        /// The note browser in Prescription context view.
        /// </summary>
        PrescriptionNoteBrowser,

        /// <summary>
        /// The note browser in Professional Service context view.
        /// </summary>
        ProfessionalServiceNoteBrowser,

        /// <summary>
        /// The note transfer browser view.
        /// </summary>
        SelectionNoteBrowser,

        /// <summary>
        /// The note editor
        /// </summary>
        NoteEditor,

        /// <summary>
        /// The management view.
        /// </summary>
        ManagementView,

        /// <summary>
        /// Report read part of the report view.
        /// It's displayed along the report write part.
        /// </summary>
        ReportRead,

        /// <summary>
        /// The Communications view
        /// </summary>
        Communications,

        /// <summary>
        /// Patient Group ViewModel
        /// </summary>
        PatientGroups,

        /// <summary>
        /// Patient Group Prescription View
        /// </summary>
        PatientGroupsPrescription,

        /// <summary>
        /// Group Patient List View
        /// </summary>
        PatientGroupConsultation,

        /// <summary>
        /// Professional Services
        /// </summary>
        ProfessionalServices,

        /// <summary>
        /// Pending Transactions
        /// </summary>
        PendingTransactions,

        /// <summary>
        /// Dashboard
        /// </summary>
        Dashboard,

        /// <summary>
        /// Balance Owing Transactions
        /// </summary>
        BalanceOwingTransactions,

        /// <summary>
        /// TorsaTro requests 
        /// </summary>
        TorsaTroRequests,

        /// <summary>
        /// RxVigilance view.
        /// </summary>
        RxVigilanceView,

        /// <summary>
        /// The distribution authentication province view.
        /// This is bind to the DIS module Phase 1.
        /// </summary>
        DisAuthenticationProvinceView,

        /// <summary>
        /// The distribution issues management view.
        /// </summary>
        DisIssuesManagementView,

        /// <summary>
        /// The distribution user preferences view.
        /// </summary>
        DisUserPreferencesView,

        /// <summary>
        /// The distribution user preferences location match view
        /// </summary>
        DisSearchMatchLocationView,

        /// <summary>
        /// The distribution user preferences health professional match view
        /// </summary>
        DisSearchMatchHealthProfessionalView,


        /// <summary>
        /// Patient synchronization demographics
        /// </summary>
        PatientSyncDisDemographic,

        /// <summary>
        /// Patient synchronization medical conditions screen.
        /// </summary>
        PatientSyncDisClinicalInformation,

        /// <summary>
        /// Patient synchronization professional services screen.
        /// </summary>
        PatientSyncDisProfessionalServices,

        /// <summary>
        /// Patient synchronization observations screen.
        /// </summary>
        PatientSyncDisObservation,

        /// <summary>
        /// Patient synchronization notes screen.
        /// </summary>
        PatientSyncDisNotes,

        /// <summary>
        /// The distribution patient synchronization prescriptions screen.
        /// </summary>
        PatientSyncDisPrescriptions,

        /// <summary>
        /// The distribution patient synchronization vaccination screen.
        /// </summary>
        PatientSyncDisVaccination,

        /// <summary>
        /// The price code.
        /// </summary>
        PriceQuoteView,

        /// <summary>
        /// The prescription log.
        /// </summary>
        PrescriptionLogView,

        /// <summary>
        /// The ordering view.
        /// </summary>
        OrderingView,

        /// <summary>
        /// The group naming, and patient assigning.
        /// </summary>
        GroupPatientListView,

        /// <summary>
        /// The agenda view
        /// </summary>
        AgendaView,

        /// <summary>
        /// The appointment notification view
        /// </summary>
        AppointmentNotification,

        /// <summary>
        /// The contact us view
        /// </summary>
        ContactUsView,

        /// <summary>
        /// This view allows user to create a dsq key.
        /// </summary>
        DsqKeyNotFoundView,

        /// <summary>
        /// EOBrowser of the central data manager
        /// </summary>
        CentralDataManagerView,

        /// <summary>
        /// EOBrowser of the Centers and Providers Status screen
        /// </summary>
        ProvidersStatusView,

        /// <summary>
        /// Popup of the providers notification status
        /// </summary>
        ProvidersStatusNotificationView,

        /// <summary>
        /// PreAuthorized refills List View
        /// </summary>
        PreAuthorizedRefillsList,

        /// <summary>
        /// Patient Level PreAuthorized refills List View
        /// </summary>
        PreAuthorizedRefillList,

        /// <summary>
        /// Patient Level PreAuthorized refills View
        /// </summary>
        PreAuthorizedRefillsPatient,

        /// <summary>
        /// Automatic Dispensers View
        /// </summary>
        AutomaticDispensersTransactions,

        /// <summary>
        /// TaskItems
        /// </summary>
        TaskItems,

        /// <summary>
        /// LabTests
        /// </summary>
        LabTests,

        /// <summary>
        /// LabTests Manager
        /// </summary>
        LabTestsManager,

        /// <summary>
        /// CarePlanNote ViewModel
        /// </summary>
        CarePlanNote,

        /// <summary>
        /// ManageUsersOverrideAccess
        /// </summary>
        ManageUsersOverrideAccessView,

        /// <summary>
        /// Vaccination View
        /// </summary>
        VaccinationView,

        /// <summary>
        /// Work Orders View
        /// </summary>
        WorkOrdersView,

        /// <summary>
        /// Compliance pack
        /// </summary>
        CompliancePack,

        /// <summary>
        /// Terms and Conditions
        /// </summary>
        TermsAndConditionsDisclaimer,

        /// <summary>
        /// Prescription entry view
        /// </summary>
        PrescriptionEntry,

        /// <summary>
        /// Patient consent view
        /// </summary>
        PatientConsent,

        /// <summary>
        /// Patient preferences view
        /// </summary>
        PatientPreferences,

        /// <summary>
        /// Patient form view
        /// </summary>
        PatientForm,
        ChoiceDataView,
        ManageInventoryDataView
    }
}

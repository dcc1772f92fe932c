using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// Workflow kinds with explicit values grouped in hundred-wide ranges by area. The values are
    /// set by hand, so a new member needs an unused number.
    /// </summary>
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.WorkflowType))]
    public enum WorkflowType
    {
        /// <summary>
        /// The default value of a WorkflowType that was never set.
        /// </summary>
        Unknown                                 = 0,

        /// <summary>
        /// Represents a workflow to consult a patient
        /// </summary>
        ConsultPatient                          = 1,

        /// <summary>
        /// Represents a workflow to create a patient
        /// </summary>
        CreatePatient                           = 2,

        /// <summary>
        /// Represents a workflow to update an existing patient
        /// </summary>
        UpdatePatient                           = 3,

        /// <summary>
        /// Represents a workflow to delete a patient
        /// </summary>
        DeletePatient                           = 4,

        /// <summary>
        /// Represents a workflow to merge patients
        /// </summary>
        MergePatient                            = 5,

        /// <summary>
        /// Represents a workflow to unmerge patients
        /// </summary>
        UnMergePatient                          = 6,

        /// <summary>
        /// Represents a workflow executed from DIS to Search for a patient
        /// </summary>
        PatientSearchDis                        = 7,

        /// <summary>
        /// Represents a workflow can consult a PatientGroup
        /// </summary>
        ConsultPatientGroup                     = 8,

        /// <summary>
        /// Represents a workflow to manage a dashboard task
        /// </summary>
        ManageDashboardTile                     = 9,

        #region Content
        /// <summary>
        /// Represents a workflow to create a note
        /// </summary>
        CreateNote                              = 100,

        /// <summary>
        /// Represents a workflow to batch create notes
        /// </summary>
        BatchCreateNote                         = 101,

        /// <summary>
        /// Represents a workflow to move notes
        /// </summary>
        MoveNote                                = 102,

        /// <summary>
        /// Represents a workflow to delete a note
        /// </summary>
        DeleteNote                              = 103,
        #endregion

        #region Prescription
        /// <summary>
        /// Represents a workflow to create a prescription
        /// </summary>
        CreatePrescription                              = 150,

        /// <summary>
        /// Represents a workflow to delete a prescription
        /// </summary>
        DeletePrescription                              = 151,

        /// <summary>
        /// Represents a workflow to delete a prescription service
        /// </summary>
        DeletePrescriptionService                       = 152,

        /// <summary>
        /// Represents a workflow to refill a prescription
        /// </summary>
        RefillPrescription                              = 153,

        /// <summary>
        /// Represents a workflow to update a prescription
        /// </summary>
        UpdatePrescription                              = 154,

        /// <summary>
        /// Represents a workflow to update a prescription service
        /// </summary>
        UpdatePrescriptionService                       = 155,

        /// <summary>
        /// Represents a workflow to transfer out a prescription
        /// </summary>
        TransferOutPrescription                         = 156,

        /// <summary>
        /// Represents a workflow to transfer out an accepted ErAr prescription
        /// </summary>
        TorsaTroCreateElectronicRefillAuthorization  = 352,

        /// <summary>
        /// Represents a workflow to prescribe an accepted ErAr prescription
        /// </summary>
        PrescribeAcceptedERarPrescription               = 353,

        /// <summary>
        /// Represents a workflow to update a transfer out prescription
        /// </summary>
        UpdateTransferPrescription                      = 157,

        /// <summary>
        /// Represents a workflow to consult a prescription
        /// </summary>
        ConsultPrescription                             = 158,

        /// <summary>
        /// Represents a workflow to delete a transfer out prescription
        /// </summary>
        DeleteTransferPrescription                      = 159,

        /// <summary>
        /// Represents a workflow to abort a prescription
        /// </summary>
        AbortPrescription                               = 160,

        /// <summary>
        /// Represents a workflow to resend a prescription
        /// </summary>
        ResendPrescription                              = 161,

        /// <summary>
        /// Represents a workflow to refill prescriptions in group batch
        /// </summary>
        GroupBatchRefill                                = 162,

        /// <summary>
        /// Represents a workflow to refill prescriptions in batch
        /// </summary>
        BatchRefill                                     = 163,

        /// <summary>
        /// Represents a workflow to extracts PocketID's audited prescriptions
        /// </summary>
        SynchronizePrescription                         = 164,

        /// <summary>
        /// Represents a workflow to delete a prescription service in batch
        /// </summary>
        BatchDeleteService                              = 165,

        /// <summary>
        /// Represents a workflow to move prescriptions
        /// </summary>
        MovePrescription                                = 166,

        /// <summary>
        /// Represents a workflow to pre authorize refills in batch
        /// </summary>
        BatchPreAuthorizedRefills                       = 167,

        /// <summary>
        /// Represents a workflow to manage the balance owing
        /// </summary>
        ManageBalanceOwing                              = 168,

        /// <summary>
        /// Represents a workflow to update multiple prescription services
        /// </summary>
        UpdateMultiplePrescriptionService               = 169,

        /// <summary>
        /// 354 falls in the Portal range (350 and up) even though the member sits in the
        /// Prescription region, just like 352 and 353. A new prescription value should be checked
        /// for collisions across every region.
        /// </summary>
        BatchImportPrescription                         = 354,
        #endregion

        #region DIS
        /// <summary>
        /// Represents a workflow to connect user
        /// </summary>
        UserConnect                                     = 300,

        /// <summary>
        /// Represents a workflow to disconnect user
        /// </summary>
        UserDisconnect                                  = 301,

        /// <summary>
        /// Represents a workflow to change user password
        /// </summary>
        ChangeUserPassword                              = 302,

        /// <summary>
        /// Represents a workflow to manage the user preferences
        /// </summary>
        UserPreference                                  = 303,
        #endregion

        #region Portal
        /// <summary>
        /// Represents a workflow to manage the patient portal requests
        /// </summary>
        PatientPortalProcessRequest                     = 350,

        /// <summary>
        /// Represents a workflow to Unsubscribe Patient from TorsaTro
        /// </summary>
        TorsaTroUnsubscribePatient                         = 351,

        /// <summary>
        /// Skips 352 to 354, which are already used by prescription members.
        /// </summary>
        TorsaTroSubscribePatient                     = 355,
        #endregion

        #region Dispensing
        /// <summary>
        /// Represents a workflow to send a prescription to a dispenser
        /// </summary>
        SendToDispenser                                 = 450,

        /// <summary>
        /// Represents a workflow to send a prescription to a packaging dispenser
        /// </summary>
        SendToPackagingDispenser                        = 451,

        /// <summary>
        /// Represents a workflow to send a prescription to a dispenser in batch
        /// </summary>
        BatchSendToDispenser                            = 452,
        #endregion

        #region Faxing
        /// <summary>
        /// Represents a workflow to fax a document
        /// </summary>
        Faxing                                          = 500,
        #endregion

        #region CarePlanNote
        /// <summary>
        /// The care plan note range starts at 550.
        /// </summary>
        CreateCarePlanNote                              = 550,
        UpdateCarePlanNote                              = 551,
        #endregion

        #region Printing
        /// <summary>
        /// Represents a workflow to print a document
        /// </summary>
        Printing                                        = 600,

        /// <summary>
        /// Represents a workflow to print a document without consultation
        /// </summary>
        PrintingWithoutConsultation                     = 601,

        /// <summary>
        /// Represents a workflow to print documents in batch
        /// </summary>
        BatchPrinting                                   = 602,

        /// <summary>
        /// Represents a workflow to print a prescription sheet
        /// </summary>
        PrintSheet                                      = 603,
        #endregion

        #region Billing
        /// <summary>
        /// Represents a workflow to reversal a claim
        /// </summary>
        ReversalClaim                                  = 650,
        #endregion

        #region
        /// <summary>
        /// Represents a workflow to create Professional Service
        /// </summary>
        CreateProfessionalService                      = 700,

        /// <summary>
        /// Represents a workflow to delete Professional Service
        /// </summary>
        DeleteProfessionalService                      = 701,

        /// <summary>
        /// Represents a workflow to update Professional Service
        /// </summary>
        UpdateProfessionalService                      = 702,

        /// <summary>
        /// Represents a workflow to determine and provide a professional service of any kind
        /// </summary>
        GenericProfessionalService                     = 707,

        /// <summary>
        /// Represents a workflow to validate the provision of a professional service
        /// </summary>
        ProvisionOfServiceValidation                   = 708,

        /// <summary>
        /// Represents a workflow to search the provider of a professional service note
        /// </summary>
        ProfessionalServiceNoteProviderSearch          = 709,
        #endregion

        #region
        /// <summary>
        /// Represents a workflow to create Transaction
        /// </summary>
        Transaction                                     = 800,
        /// <summary>
        /// 801 and 802 are still inside the Transaction range.
        /// </summary>
        GroupBatchTransaction                           = 801,
        ConsultTransactionGroup                         = 802,
        #endregion

        /// <summary>
        /// Represents a workflow to send notification to patients
        /// </summary>
        BatchSendNotification = 850,
        AddPersonSmoking = 703,
        AddPersonVaccine = 704,
        AddPersonCarePlan = 705,
        DelegatedServices = 706,

        /// <summary>
        /// Represents a workflow to synchronize a patient
        /// </summary>
        SyncPatient = 10,

        /// <summary>
        /// Represents a workflow to admit a patient
        /// </summary>
        AdmitPatient = 11,

        /// <summary>
        /// Represents a workflow to enter the admission data of a patient
        /// </summary>
        AdmitPatientData = 12,

        /// <summary>
        /// Represents a sub-workflow that retrieves a stash
        /// </summary>
        SubWorkflowRetrieveStash = 13,

        /// <summary>
        /// Represents the master workflow of a patient
        /// </summary>
        Patient = 14,

        /// <summary>
        /// Represents a workflow that asks for several patients of a group
        /// </summary>
        MultipleAsk = 15,

        /// <summary>
        /// Represents a workflow to create a professional note
        /// </summary>
        CreateProfessionalNote = 104,
        PharmacistNotes = 105,

        /// <summary>
        /// Represents a workflow to create a prescription without a patient
        /// </summary>
        CreatePrescriptionNoPatient = 170,

        /// <summary>
        /// Represents a workflow to refill a prescription without a patient
        /// </summary>
        RefillPrescriptionNoPatient = 171,

        /// <summary>
        /// Represents a workflow to take ownership of a prescription
        /// </summary>
        OwnPrescription = 172,

        /// <summary>
        /// Represents a workflow to shelve or unshelve a prescription
        /// </summary>
        ShelveUnshelvePrescription = 173,

        /// <summary>
        /// Represents a workflow to fulfil a prescription
        /// </summary>
        FulfilPrescription = 174,

        /// <summary>
        /// Represents a workflow to search prescriptions directly
        /// </summary>
        DirectPrescriptionSearch = 175,

        /// <summary>
        /// Represents a workflow to verify a prescription
        /// </summary>
        VerifyPrescription = 176,

        /// <summary>
        /// Represents a workflow that creates the master and slave workflows after an IEC
        /// </summary>
        CreateMasterSlaveAfterIEC = 177,
        PrescriptionCreationWithReplacementService = 178,

        /// <summary>
        /// Represents the master workflow of a user
        /// </summary>
        User = 304,

        /// <summary>
        /// Represents a workflow to print a label
        /// </summary>
        PrintLabel = 604,

        /// <summary>
        /// Represents a workflow to print a medication
        /// </summary>
        MedicationPrint = 605,

        /// <summary>
        /// Represents a pharmacy production workflow
        /// </summary>
        PharmacyWorkflow = 900,

        /// <summary>
        /// Represents a verification workflow
        /// </summary>
        VerificationWorkflow = 901,

        /// <summary>
        /// Represents a workflow to print the label of an order
        /// </summary>
        PrintOrderLabelWorkflow = 902,

        /// <summary>
        /// Represents a map workflow
        /// </summary>
        MapWorkflow = 903,

        /// <summary>
        /// Represents the summary workflow of a pharmacy
        /// </summary>
        PharmacySummary = 904,

        /// <summary>
        /// Represents the daily summary workflow of a pharmacy
        /// </summary>
        PharmacyDailySummary = 905,

        /// <summary>
        /// Represents a scheduled system task
        /// </summary>
        ScheduledSystemTask = 906,

        /// <summary>
        /// Represents an update workflow
        /// </summary>
        Update = 907,

        /// <summary>
        /// Represents a slave workflow
        /// </summary>
        SlaveWorkflow = 908,

        /// <summary>
        /// Represents a batch workflow
        /// </summary>
        Batch = 909,

        /// <summary>
        /// Represents the workflow of a customer
        /// </summary>
        Customer = 910,

        /// <summary>
        /// Represents the workflow of an item
        /// </summary>
        Item = 911,

        /// <summary>
        /// Represents the workflow of a tray
        /// </summary>
        Tray = 912,

        /// <summary>
        /// Represents the workflow of an order
        /// </summary>
        Order = 913,

        /// <summary>
        /// Represents the workflow of a prescription
        /// </summary>
        Prescription = 914,

        /// <summary>
        /// Represents the workflow of an academic course
        /// </summary>
        AcademicCourse = 915,

        /// <summary>
        /// Represents the workflow of a supply request
        /// </summary>
        SupplyRequest = 916,

        /// <summary>
        /// Represents the workflow of a customer order
        /// </summary>
        CustomerOrder = 917,

        /// <summary>
        /// Represents the workflow of a supplier order
        /// </summary>
        SupplierOrder = 918,

        /// <summary>
        /// Represents the workflow of a customer invoice
        /// </summary>
        CustomerInvoice = 919,

        /// <summary>
        /// Represents the workflow of a supplier invoice
        /// </summary>
        SupplierInvoice = 920,

        /// <summary>
        /// Represents the workflow of an asset
        /// </summary>
        Asset = 921,

        /// <summary>
        /// Represents the workflow of a database task
        /// </summary>
        DBTask = 922,

        /// <summary>
        /// Represents a workflow to consult a clinic department
        /// </summary>
        ConsultationClinicDepartment = 923,

        /// <summary>
        /// Represents a workflow to consult a hospital
        /// </summary>
        ConsultationHospital = 924,

        /// <summary>
        /// Represents the workflow of a request form
        /// </summary>
        RequestForm = 925,

        /// <summary>
        /// Represents a workflow to annotate a take
        /// </summary>
        AnnotateTake = 926,

        /// <summary>
        /// Represents a workflow to annotate a release
        /// </summary>
        AnnotateRelease = 927,

        /// <summary>
        /// Represents a nursing administration workflow
        /// </summary>
        NursingAdministration = 928,

        /// <summary>
        /// Represents a workflow to edit a nursing waste
        /// </summary>
        NursingWasteEdit = 929,

        /// <summary>
        /// The requested action of a workflow context that has no workflow item
        /// </summary>
        NeverHappen = 999,

        /// <summary>
        /// Represents the master container of a batch
        /// </summary>
        BatchMasterContainer = 930,

        /// <summary>
        /// Represents a batch workflow that assigns user tasks
        /// </summary>
        BatchAssignUserTask = 931,

        /// <summary>
        /// Represents a batch workflow that deletes user tasks
        /// </summary>
        BatchDeleteUserTask = 932,
        BatchCompliancePackPatientDetail = 933,
        ImportExternalPrescription = 934,
        MedicInspection = 935,
        BatchSendToDispenserPatientDetail = 936,
        ManualRefillPrescription = 937,
        AutomaticCommit = 938,
        DispensingWithoutPrescription = 939,
        GroupSetPrescriptionIssueOrder = 940,
        PharmacyRefillRenewalRequestWorkflow = 941,
        PreAuthorizedRefillNextRefill = 942,
        TransferPharmacyIn = 943,
        BatchRefillPatientDetail = 944,
        EditPrescription = 945,
        /// <summary>
        /// A prescription received from another pharmacy.
        /// </summary>
        PrescriptionReceived = 946,
        /// <summary>
        /// The prescriber refused the authorization.
        /// </summary>
        AuthorizationRefusal = 947,
        /// <summary>
        /// The prescriber's authorization is required.
        /// </summary>
        AuthorizationRequired = 948,
        /// <summary>
        /// The prescriber refused the authorization of a transfer.
        /// </summary>
        TransferAuthorizationRefusal = 949,
        /// <summary>
        /// The prescriber's authorization of a transfer is required.
        /// </summary>
        TransferAuthorizationRequired = 950,
        /// <summary>
        /// The prescriber's authorization is required before pick-up.
        /// </summary>
        AuthorizationPriorCollection = 951,
        /// <summary>
        /// The DIN of a transferred prescription changed.
        /// </summary>
        TransferDinChange = 952,
        /// <summary>
        /// The DIN of the prescription changed.
        /// </summary>
        DinChange = 953,
        /// <summary>
        /// The final check of a group batch.
        /// </summary>
        FinalCheck = 954,
        /// <summary>
        /// The parent placeholder of the group batch workflows.
        /// </summary>
        DummyWorflowParent = 955,
        /// <summary>
        /// The primary check-up of a prescription.
        /// </summary>
        PrimaryCheckUp = 956,
        /// <summary>
        /// A return transaction.
        /// </summary>
        ReturnTransaction = 957,
        /// <summary>
        /// The dispensing of a prescription.
        /// </summary>
        Dispensing = 958,
        /// <summary>
        /// The patient detail of a group batch notification send.
        /// </summary>
        BatchSendNotificationPatientDetail = 959,
        ScanEmptyBatchPrescription = 960,
        ScanEmptyBatchAssociationPrescription = 961,
        MasterWorkflow = 962,
        MasterWorkflowProgram = 963,
        BilanComparatifMedicationWorkflow = 964,
        DeliverySiteWorkflow = 965,
        MDSEdition = 966,
        BatchExpressService = 967,
        SPLITTING = 968,
        PrescriptionMMBatchRenewal = 969,
        PrescriptionGroupMMRenewal = 970,
        SubTypePatientGroupPatient = 971,
        // The workflow types that the presentation's workflow client controller names and no member
        // above stands for.
        AcgPerio = 972,
        UpdateRxPatient = 973,
        UpdateRxPatientFromConsultation = 974,
        PatientAssessment = 975,
        ManualDelivery = 976,
        QuantityAdministered = 977,
        ClarificationOfItems = 978,
        Clarification = 979,
        CreationDrugAtcWeight = 980,
        AtcWeightException = 981,
        CreationDrugOtherWeight = 982,
        OtherWeightException = 983,
        Descriptive = 984,
        DispenseHistory = 985,
        OpiotcException = 986,
        UpdateRxAtcWeight = 987,
        UpdateRxOtherWeight = 988,
        ReprintImageDispense = 989,
        RxPrepRecipe = 990,
        SplitInvoiceMed = 991,
        ConsultationSession = 992,
        BatchPrescription = 993,
        PatientCheckout = 994,
        PatientDeactivatedDecisionsNeedReview = 995,
        CreateNoneMedicationPrescriptionWorkflow = 996,
        FvhcpRefillWorkflow = 997,
        DeleteFVHCPPrescriptionWorkflow = 998,
        U_DIS_CONTINUE_MEDICATION_ORDER_V2 = 1010,
        U_DIS_DUR_MEDICATION_ORDER_SIGN = 1011,
        U_DIS_MAKE_MEDICATION_ORDER = 1012,
        U_DIS_RENEWAL_AUTHORISATION_REQUEST = 1013,
        U_DIS_MAKE_MEDICATION_ORDER_CONSULT = 1014,
        U_CPOE_PRESCRIPTION = 1015,
        U_EXTERNAL_PRESCRIPTION = 1016,
        ViewClaim = 1017,
        PickupInput = 1018,
        TransferView = 1019,
        DisplayPrescriptionEvent = 1020,
        PrescriptionTransfer = 1021,
        RenewalRequestFromPatient = 1022,
        RenewalRequestFromPrescriberWithoutApproval = 1023,
        AddRenewalRequestFromDigitalPrescription = 1024,
        CnsAndOTCConsultations = 1025,
        InitialMeeting = 1026,
        InitialMeetingQuestioning = 1027,
        CCAM = 1028,
        PatientRestriction = 1029,
        SimpleInvoicing = 1030,
        OrderInvoicing = 1031,
        ScanToDeliver = 1032,
        PrescriptionQACheck = 1033,
        PrescriptionRelease = 1034,
        MachineStockAdjustment = 1035,

        /// <summary>
        /// Sub workflow type of a DIS transaction group (the DIS section of the transaction screen).
        /// </summary>
        WorkflowActivityDisGroup = 1036,

        /// <summary>
        /// Represents a workflow that shows a professional service's documents (display only)
        /// </summary>
        DocumentManagement = 1037,

        /// <summary>
        /// Work order workflows that the work order validation lists as related (tagged with the order).
        /// </summary>
        WorkOrderProcessingDone = 1038,
        HomecareKitProcessing = 1039,

        /// <summary>
        /// Represents a professional service workflow for a therapeutic result specific test
        /// </summary>
        TherapeuticResultSpecificTestProfessionalService = 1040,

        /// <summary>
        /// Represents a professional service workflow for a patient observation specific test
        /// </summary>
        PatientObservationSpecificTestProfessionalService = 1041,

        /// <summary>
        /// Represents a professional service workflow for the requests of a patient from the patient portal
        /// </summary>
        RxPatientPortalPatientRequestsProfessionalService = 1042,

        /// <summary>
        /// Ontario NMS: a conversion that creates a prescription service under pharmacist monitoring
        /// </summary>
        Nms_ConversionCreatePrescriptionServicePharmacisMonitoring = 1043,

        CommonMedication = 1044,

        /// <summary>
        /// A patient file transferred from another province.
        /// </summary>
        TransferFromOtherProvince = 1045,

        /// <summary>
        /// Represents a workflow that imports a patient file (OBAT), which takes the DIS patient search requests
        /// </summary>
        ImportObat = 1046
    }
}

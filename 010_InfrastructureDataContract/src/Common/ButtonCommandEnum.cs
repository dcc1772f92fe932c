/*
 * Numbers button commands in one flat enum whose explicit values run without gaps from None (0) to
 * ADMIN_RECORD (218), and its attribute ties it to the resource class of the same name. Runs of
 * members sit under region headers that each pair a group with a type. The same pairing can recur
 * for runs far apart, such as Agenda-Agenda for 110–111, 116–117 and 118, so a numeric range alone
 * does not tell a member's pairing. Values from 179 up form a second, hard-coded collection placed
 * after the earlier codes.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Common;

namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// Enum des boutons
    /// </summary>
    [EnumResource(typeof(Resources.Common.ButtonCommandEnum))]
    public enum ButtonCommandEnum
    {
        /// <summary>
        /// Ne pas utiliser. Requis par l'enum resource.
        /// </summary>
        None = 0,
        #region ButtonCommandGroup-ButtonCommandType = Patient-Add
        /// <summary>
        /// Every value is written out, so reordering lines changes no code. Editing a number
        /// changes which member an existing numeric code maps to. The first unused value is 219.
        /// </summary>
        PatientAddAllergy = 1,
        PatientAddConsent = 2,
        PatientAddCoverage = 3,
        PatientAddCustomizedOptions = 4,
        PatientAddGroup = 5,
        PatientAddMedicalCondition = 6,
        PatientAddPicture = 7,
        PatientAddPillboxJustification = 8,
        PatientAddPreAuthorizedRefills = 9,
        PatientAddPreAuthorizedRefillsPS = 10,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Patient-Others
        /// <summary>
        /// This run, 11–16, follows Patient-Add directly. PatientAddChronicServiceJustification
        /// keeps the PatientAdd prefix but sits at 16 here rather than in 1–10.
        /// </summary>
        PatientCopy = 11,
        PatientCreate = 12,
        PatientDelete = 13,
        PatientMerge = 14,
        PatientUnmerge = 15,
        PatientAddChronicServiceJustification = 16,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = CreateRx-Rx
        /// <summary>
        /// Holds the creation commands 17–22. Each deferred form directly follows its immediate
        /// form: Written 17 then DeferredWritten 18, and Verbal 19 then DeferredVerbal 20.
        /// </summary>
        RxCreateWritten = 17,
        RxCreateDeferredWritten = 18,
        RxCreateVerbal = 19,
        RxCreateDeferredVerbal = 20,
        RxCreateOtc = 21,
        RxCreateReference = 22,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = RxManagement-Rx
        RxCopy = 23,
        RxCopyAsDeferred = 24,
        RxImportFromLinkedPharmacies = 25,
        /// <summary>
        /// RxAddInterventionAuthorizationCode (26) has a professional-service twin at 129,
        /// ProfessionalServicesAddInterventionAuthorizationCode.
        /// </summary>
        RxAddInterventionAuthorizationCode = 26,
        RxAddAuthorizationCode = 27,
        /// <summary>
        /// The resend-claim variants 28, 29 and 30 recur in the same order for professional
        /// services at 130, 131 and 132. Adding 102 to each Rx value gives its twin, for example 29
        /// + 102 = 131.
        /// </summary>
        RxResendClaim = 28,
        RxResendClaimWithOldRamqNumber = 29,
        RxResendClaimNihb = 30,
        RxDispenseInSpecializedPackaging = 31,
        RxResendToPillCounter = 32,
        RxStop = 33,
        RxReactivateStopped = 34,
        RxManageInBatch = 35,
        RxDelete = 36,
        RxDeleteDispense = 37,
        RxSendDispenseToAccount = 38,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Refill-Rx
        /// <summary>
        /// Only two refill commands, 39 and 40, sit between the RxManagement run (23–38) and the
        /// PatientPortal run (41–46).
        /// </summary>
        RxRefill = 39,
        RxRefillWithChanges = 40,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = PatientPortal-Rx
        RxPatientPortalAcceptRequest = 41,
        RxPatientPortalAcceptRequestWithoutRefill = 42,
        RxPatientPortalDeclineRequest = 43,
        RxPatientPortalSendReadyToPickup = 44,
        RxPatientPortalPrintRefillAuthorization = 45,
        RxPatientPortalAddClinicalService = 46,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Ehr-Rx
        RxEhrImportLocally = 47,
        RxEhrRefuseToDispense = 48,
        RxEhrSubmitDispense = 49,
        RxEhrPrescribe = 50,
        RxEhrAdaptRenew = 51,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Others-Rx
        RxBalanceOwing = 52,
        RxSignedOff = 53,
        RxMove = 54,
        RxManageProvider = 55,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Transfer-Rx
        /// <summary>
        /// Transfer commands are split over two regions with the same header: adding at 56–58 and
        /// deleting at 59–60. ButtonCommandGroup has separate TransferAdd (20) and TransferDelete
        /// (21) members.
        /// </summary>
        TransferOut = 56,
        TransferInCreateNewRx = 57,
        TransferInAddToExistingRx = 58,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Transfer-Rx
        TransferDeleteTransferOut = 59,
        TransferDeleteTransferIn = 60,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = PrintPatient-Print
        /// <summary>
        /// Printing commands take values 61–95 across five regions. Most are paired with type
        /// Print, but 87–91 use PrintProfessionalService.
        /// </summary>
        PrintAuthorizationCodeRequest = 61,
        PrintAuthorizationCodeRequestForSpecificProduct = 62,
        PrintCompliancePack = 63,
        PrintCompliancePackPreparation = 64,
        PrintCompoundBreakdown = 65,
        PrintCompoundPreparationSheet = 66,
        PrintFilingCard = 67,
        PrintFilingCardNarcotic = 68,
        PrintFilingCardTransfer = 69,
        PrintFilingCardVerbal = 70,
        PrintFilingCardSigned = 71,
        PrintFilingCardPharmaceuticalAssessmentOTC = 72,
        PrintLabel = 73,
        PrintMedicationAdministrationRecord = 74,
        PrintMedicationCard = 75,
        PrintPatientLabel = 76,
        PrintPillboxJustification = 77,
        PrintPrescriptionList = 78,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = PrintReceipts-Print
        /// <summary>
        /// PrintReceipt (79) and its preview (80) are adjacent. PrintRefillAuthorization (83) is in
        /// this receipts run, while RxPatientPortalPrintRefillAuthorization is 45.
        /// </summary>
        PrintReceipt = 79,
        PrintReceiptPrintPreview = 80,
        PrintIncomeTaxReceipt = 81,
        PrintReceiptAdvancedOption = 82,
        PrintRefillAuthorization = 83,
        PrintScheduleList = 84,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Transfer-Print
        /// <summary>
        /// PrintTransferOut (85) is the only print command under a Transfer header; TransferOut
        /// itself is 56.
        /// </summary>
        PrintTransferOut = 85,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = PrintThirdParty-Print
        PrintDeliveryForm = 86,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = PrintPharmacist-PrintProfessionalService
        /// <summary>
        /// Values 87–91 are the only members paired with type PrintProfessionalService. The next
        /// run, 92–95, shares their PrintPharmacist group but is paired with Print.
        /// </summary>
        PrintPatientAdvices = 87,
        PrintLabResults = 88,
        PrintChronicServiceJustification = 89,
        PrintCarePlan = 90,
        PrintVaccinationForm = 91,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = PrintPharmacist-Print
        PrintProfessionalServiceDocuments = 92,
        PrintProfessionalCommunication = 93,
        PrintPatientFileNotes = 94,
        PrintCustomLabel = 95,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = TherapeuticAdvisorRx-TherapeuticAdvisor
        /// <summary>
        /// Therapeutic-advisor commands span 96–103 in two runs: Rx-level commands at 96–99 and
        /// patient-level ones at 100–103. The patient-level run ends with the two WithEhr analyses.
        /// </summary>
        TherapeuticAdvisorAnalyzeRx = 96,
        TherapeuticAdvisorProductMonograph = 97,
        TherapeuticAdvisorCounsellingSheet = 98,
        TherapeuticAdvisorPrintCounsellingSheet = 99,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = TherapeuticAdvisorPatient-TherapeuticAdvisor
        TherapeuticAdvisorAnalyzePatient = 100,
        TherapeuticAdvisorProfileSimulator = 101,
        TherapeuticAdvisorAnalyzeRxWithEhr = 102,
        TherapeuticAdvisorAnalyzePatientWithEhr = 103,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Others-Others
        /// <summary>
        /// The Others-Others pairing holds three separate singletons: Others (104), DsqLabResults
        /// (168) and CarePlanCreate (173), each in its own region.
        /// </summary>
        Others = 104,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Attach-Patient
        /// <summary>
        /// Attach commands fill 105–109, one region each. Values 105 and 109 share the
        /// Attach-Patient header, and 106–108 fall between them.
        /// </summary>
        AttachImagesPatient = 105,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Attach-Rx
        AttachImagesRx = 106,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Attach-ClinicalService
        AttachImagesClinicalService = 107,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Attach-CarePlanNote
        AttachImagesCarePlanNote = 108,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Attach-Patient
        AttachNotes = 109,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Agenda-Agenda
        /// <summary>
        /// Agenda-Agenda covers 110–111, 116–117 and 118. The TimeSlots run (112–113) and the
        /// VirtualVisit run (114–115) sit in between.
        /// </summary>
        CreateAppointment = 110,
        AgendaDeleteAppointment = 111,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = TimeSlots-Agenda
        CreateTimeSlots = 112,
        DeleteTimeSlots = 113,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = VirtualVisit-Agenda
        CreateVirtualVisit = 114,
        VirtualVisitPatientInvitation = 115,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Agenda-Agenda
        AgendaPrint = 116,
        ViewOnlineCalendarDetails = 117,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Agenda-Agenda
        CreateTaskItem = 118,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = ProfessionalService-Others
        /// <summary>
        /// ProfessionalServices 119–122 follow AdministrativeServiceType 1–4 in the same order, so
        /// the service value plus 118 gives the button value. For example, PackagingFee 4 maps to
        /// 122.
        /// </summary>
        ProfessionalServicesPharmacologicalProfileTransmission = 119,
        ProfessionalServicesVaccineAdministration = 120,
        ProfessionalServicesEmergencyTransportation = 121,
        ProfessionalServicesPackagingFee = 122,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = ProfessionalService-ClinicalService
        /// <summary>
        /// The professional-service runs alternate between two types: Others at 119–122 and
        /// 127–133, and ClinicalService at 123–126 and 134–144.
        /// </summary>
        ProfessionalServicesOpinion = 123,
        ProfessionalServicesAddClinicalService = 124,
        ProfessionalServicesAddClinicalServiceRxConsultActionTemp = 125,
        ProfessionalServicesCreateOldAdministrativeService = 126,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = ProfessionalService-Others
        ProfessionalServicesApplyPrice = 127,
        ProfessionalServicesModify = 128,
        ProfessionalServicesAddInterventionAuthorizationCode = 129,
        ProfessionalServicesResendClaim = 130,
        ProfessionalServicesResendClaimWithOldRamqNumber = 131,
        ProfessionalServicesResendClaimNihb = 132,
        ProfessionalServicesDelete = 133,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = ProfessionalService-ClinicalService
        /// <summary>
        /// Values 134–144 follow AdministrativeServiceType 5–15 in order, with an offset of 129.
        /// For example, Deprescribing 7 maps to 136 and PatientSupportProgram 15 maps to 144.
        /// </summary>
        ProfessionalServicesAdministrationTraining = 134,
        ProfessionalServicesAdministrationDrugTeaching = 135,
        ProfessionalServicesDeprescribing = 136,
        ProfessionalServicesPalliativeCareClientSupport = 137,
        ProfessionalServicesClientSupportAfterHospitalization = 138,
        ProfessionalServicesEmergencyDrugAdministration = 139,
        ProfessionalServicesPharmaceuticalAssessmentOTC = 140,
        ProfessionalServicesOnCallService = 141,
        ProfessionalServicesClinicalServiceClaimOnly = 142,
        ProfessionalServicesWaiverFeeForLateRegistration = 143,
        ProfessionalServicesPatientSupportProgram = 144,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = PendingTransactions-PendingTransaction
        PendingTransactionsExecute = 145,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Messages-Messages
        /// <summary>
        /// Messages-Messages covers 146–153 and 156–158, with the Fax-Messages runs 154–155 and
        /// 159–160 interleaved.
        /// </summary>
        MessagesContacts = 146,
        MessagesNew = 147,
        MessagesDelete = 148,
        MessagesRecover = 149,
        MessagesEdit = 150,
        MessagesReply = 151,
        MessagesReplyToAll = 152,
        MessagesForward = 153,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Fax-Messages
        MessagesNewFax = 154,
        /// <summary>
        /// The InPatientFile variants 155, 158 and 160 pair with general forms: MessagesDelete 148,
        /// MessagesRemovePatientLink 157 and MessagesApplyActionOnFax 159.
        /// </summary>
        MessagesDeleteInPatientFile = 155,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Messages-Messages
        MessagesAttachPatient = 156,
        MessagesRemovePatientLink = 157,
        MessagesRemovePatientLinkInPatientFile = 158,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Fax-Messages
        MessagesApplyActionOnFax = 159,
        MessagesApplyActionOnFaxInPatientFile = 160,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = AutomaticDispensersTransactions-AutomaticDispensersTransactions
        AutomaticDispensersTransactionsExecute = 161,
        AutomaticDispensersTransactionsConfirmReception = 162,
        AutomaticDispensersTransactionsDelete = 163,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Incident-Others
        IncidentCreate = 164,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = LabTest-LabTest
        /// <summary>
        /// LabTestCreate (165) and the two management commands 166–167 share one region.
        /// DsqLabResults (168), which comes right after, is under Others-Others instead.
        /// </summary>
        LabTestCreate = 165,
        ManagePatientLabReferenceRanges = 166,
        ManageLabTest = 167,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Others-Others
        DsqLabResults = 168,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Vaccination-Others
        VaccineAdd = 169,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = CarePlanNote-CarePlanNote
        /// <summary>
        /// The CarePlanNote run 170–172 includes CarePlanManage, while CarePlanCreate (173), right
        /// after it, sits under Others-Others.
        /// </summary>
        CarePlanNoteCreate = 170,
        CarePlanNoteDelete = 171,
        CarePlanManage = 172,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Others-Others
        CarePlanCreate = 173,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = Notification-Others
        NotificationSend = 174,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = WorkOrder-WorkOrders
        WorkOrderCreate = 175,
        WorkOrderUpdate = 176,
        WorkOrderCopy = 177,
        #endregion
        #region ButtonCommandGroup-ButtonCommandType = CompliancePack-CompliancePack
        PatientCompliancePackSignChanges = 178,
        #endregion
        #region Hard-coded ribbon buttons (ButtonHardCodedCollection)
        /// <summary>
        /// Buttons of the hard-coded ribbon collection; appended after the stored codes above.
        /// </summary>
        GROUP_PATIENT = 179,
        /// <summary>
        /// GROUP_ entries sit at 179, 180, 187, 191, 200 and 211. For example, GROUP_CLINICAL_FORM
        /// (187) is followed by CLINICALFORM_ALL, RENEW and STAT at 188–190.
        /// </summary>
        GROUP_NEW_PATIENT_CREATION = 180,
        SEARCH_PATIENT = 181,
        NEW_INSURED_PHARMACY_VISIT = 182,
        NEW_DECLARED_PATIENT = 183,
        UNKNOWN_PATIENT = 184,
        GENERIC_VISIT = 185,
        EVENT_FOR_FORM = 186,
        GROUP_CLINICAL_FORM = 187,
        CLINICALFORM_ALL = 188,
        CLINICALFORM_RENEW = 189,
        CLINICALFORM_STAT = 190,
        /// <summary>
        /// TRADITIONALFORM_ALL, EMP and ROR (192–194) repeat the clinical-form shape: a GROUP_
        /// entry at 191, then three members.
        /// </summary>
        GROUP_TRADITIONAL_FORM = 191,
        TRADITIONALFORM_ALL = 192,
        TRADITIONALFORM_EMP = 193,
        TRADITIONALFORM_ROR = 194,
        NEW_FORM = 195,
        NEW_TASK = 196,
        MESSAGING = 197,
        REPORT = 198,
        OPEN_REPORT = 199,
        /// <summary>
        /// GROUP_DRUG (200) comes before 201–210, the prescription, profile and coverage commands,
        /// and GROUP_MULTI_PRESCRIPTION_DRUG follows at 211.
        /// </summary>
        GROUP_DRUG = 200,
        NEW_PRESCRIPTION = 201,
        PRESCRIPTION_REVIEW = 202,
        MEDICATION_PLAN = 203,
        MONOGRAPH = 204,
        MEDICATION_PROFILE = 205,
        MEDICATION_PROFILE_DELEGATED = 206,
        CONSULTATION_SUMMARY = 207,
        ALERT_AND_INTERACTION = 208,
        INSURANCE_COVERAGE = 209,
        OPIOID_TREATMENT = 210,
        GROUP_MULTI_PRESCRIPTION_DRUG = 211,
        MANAGE_MULTI_PRESCRIPTION = 212,
        NEW_CHEMOTHERAPY = 213,
        MY_DIRECTORY = 214,
        NEW_NEWBORN = 215,
        PRIORITY_INIT = 216,
        CREDENTIAL = 217,
        /// <summary>
        /// ADMIN_RECORD (218) is the highest value. ButtonCommandGroup and ButtonCommandType
        /// likewise append their later members after the earlier ones, from ClinicalForm at 34 and
        /// from BtnDefault at 16.
        /// </summary>
        ADMIN_RECORD = 218
        #endregion
    }
}

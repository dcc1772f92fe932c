/*
 * Defines three numbered code sets: EventType names an action, ReferenceType names a kind of
 * record, and LabelType names a field. Member names pair up across them: LabelType prefixes such
 * as Patient, Vaccination, WorkOrder or PreAuthorizedRefill match ReferenceType members. Every
 * member has an explicit number, so reordering members keeps their values, but renumbering one
 * changes what an existing number decodes to. None of the three uses 0, so a default value of any
 * of them is not a named member. Their byte and short bases limit how far the numbering can grow.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.EventsHistory.Enum
{
    /// <summary>
    /// The resource type is given with typeof, so renaming or moving
    /// Resources.EventsHistory.EventType stops compilation here rather than failing at run time.
    /// </summary>
    [EnumResource(typeof(Resources.EventsHistory.EventType))]
    public enum EventType : byte
    {
        /// <summary>
        /// Numbering starts at 1, so default(EventType) is 0, which has no name; ToString on it
        /// returns "0".
        /// </summary>
        Create = 1,

        Update = 2,

        /// <summary>
        /// Delete is distinct from DeleteDispense (7), DeleteRx (8) and
        /// DeleteDisScheduledTransaction (12), so a test against Delete alone does not match those
        /// three.
        /// </summary>
        Delete = 3,

        Refill = 4,

        Addition = 5,

        CancelDispense = 6,

        DeleteDispense = 7,

        DeleteRx = 8,

        Import = 9,

        /// <summary>
        /// Generated when a pharmacy patient consultation occurs on a linked pharmacy.
        /// </summary>
        ConsultPatientFromLinkedPharmacy = 10,

        MoveRx = 11,

        /// <summary>
        /// Same record kind as ReferenceType.DisScheduledTransaction (18) and
        /// LabelType.DisScheduledTransaction (20000), yet all three numbers differ; read each with
        /// its own enum.
        /// </summary>
        DeleteDisScheduledTransaction = 12,

        /// <summary>
        /// Generated when a pharmacy patient consultation occurs.
        /// </summary>
        ConsultPatient = 13,

        /// <summary>
        /// Indicates that a prescription has been sent to the printer to be printed.
        /// </summary>
        Print = 14,

        /// <summary>
        /// Relates by name to ReferenceType.PreAuthorizedRefill, but the numbers differ: 15 here,
        /// 20 there.
        /// </summary>
        ExecutePreAuthorizedRefills = 15,

        /// <summary>
        /// Indicates that a patient has been extracted to be sent to another tenant.
        /// </summary>
        ExtractPatient = 16,

        /// <summary>
        /// Generated when an extraction is undone. This indicates that the patient could have been inactivated again but the deleted data are restored.
        /// </summary>
        Restore = 17,
        /// <summary>
        /// Highest value; because the base is byte, a member numbered above 255 does not compile.
        /// </summary>
        Untransfered = 18
    }

    /// <summary>
    /// Several member names here also appear in LabelType (ChartNote, DisScheduledTransaction) with
    /// unrelated numbers, so values must never be cast between the two enums.
    /// </summary>
    [EnumResource(typeof(Resources.EventsHistory.ReferenceType))]
    public enum ReferenceType : byte
    {
        /// <summary>
        /// Starts at 1 like EventType, leaving 0 unnamed.
        /// </summary>
        Patient = 1,

        /// <summary>
        /// The matching LabelType fields start with Prescription and sit from 5000 upward.
        /// </summary>
        PrescriptionService = 2,

        /// <summary>
        /// The matching LabelType fields start with ProfessionalService and sit from 10000 upward.
        /// </summary>
        ProfessionalService = 3,

        ClinicalProblem = 4,

        MedicalCondition = 5,

        PatientCard = 6,

        TransferIn = 7,

        TransferOut = 8,

        ElectronicTransferOut = 9,

        Provider = 10,

        LabTest = 11,

        Vaccination = 12,

        CarePlanNote = 13,

        PillboxJustification = 14,

        ChronicServiceJustification = 15,

        PatientConsent = 16,

        PatientPaymentCard = 17,

        DisScheduledTransaction = 18,

        WorkOrder = 19,

        PreAuthorizedRefill = 20,

        ClinicalNote = 21,

        PrescriptionNote = 22,

        PrescriptionServiceNote = 23,

        PatientGroup = 24,

        /// <summary>
        /// Note kinds have matching LabelType fields: PrescriptionNote and PrescriptionServiceNote
        /// in 5084–5090, ProfessionalServiceNote in 10003–10005.
        /// </summary>
        ProfessionalServiceNote =25,
        Medication = 26,
        CareSheet = 27,
        CareSheetTask = 28,
        /// <summary>
        /// Casting 29 by number to LabelType gives MedicalConditionProblemType, not
        /// LabelType.ChartNote (31012); convert by name instead.
        /// </summary>
        ChartNote = 29,
        Estore = 30,
        PatientGeneralNotes = 31,
        /// <summary>
        /// Highest value; the byte base allows numbers up to 255.
        /// </summary>
        EventsHistoryViewer = 32
    }

    /// <summary>
    /// The short base allows values up to 32767, and the numbering uses it in blocks: general
    /// fields from 1, prescription fields from 5000, transfer fields from 5500, professional
    /// service fields from 10000, a scheduled transaction at 20000, work orders from 30000 and
    /// pre-authorized refills from 31000.
    /// </summary>
    [EnumResource(typeof(Resources.EventsHistory.LabelType))]
    public enum LabelType : short
    {
        /// <summary>
        /// The first block runs 1–146 with no gaps and mixes patient, clinical problem, medical
        /// condition, lab result, vaccination, care plan, justification, consent, payment card,
        /// clinical note and patient group fields.
        /// </summary>
        PatientName = 1,

        PatientTitle = 2,

        PatientType = 3,

        PatientBirthDate = 4,

        PatientGender = 5,

        PatientPhn = 6,

        PatientPhone = 7,

        PatientEmail = 8,

        PatientLanguage = 9,

        PatientAddressHome = 10,

        PatientStatus = 11,

        PatientHeight = 12,

        PatientWeight = 13,

        PatientBodyMassIndex = 14,

        PatientMeasureType = 15,

        PatientBloodGroup = 16,

        PatientMessageReceipt = 17,

        ClinicalProblemStatus = 18,

        ClinicalProblemSeverity = 19,

        ClinicalProblemCondition = 20,

        ClinicalProblemActiveDate = 21,

        ClinicalProblemRefuted = 22,

        ClinicalProblemCertainty = 23,

        ClinicalProblemReactionsList = 24,

        ClinicalProblemDescription = 25,

        ClinicalProblemNote = 26,

        ClinicalProblemReportedBy = 27,

        ClinicalProblemAdministrationRoute = 28,

        MedicalConditionProblemType = 29,

        MedicalConditionActiveDate = 30,

        MedicalConditionEndDate = 31,

        MedicalConditionNote = 32,

        MedicalConditionReportedBy = 33,

        /// <summary>
        /// Clinical problem fields resume here after the medical condition fields 29–33, so a range
        /// test on 18–28 alone misses 34 and 35.
        /// </summary>
        ClinicalProblemReportedReaction = 34,

        ClinicalProblemRefuteReason = 35,

        PatientNumberOfReceiptToPrint = 36,

        PatientAddressDelivery = 37,

        PatientAddressOther = 38,

        CareProviderTeam = 39,

        AnimalSpecies = 40,

        AnimalBreed = 41,

        PatientCardBenificiary = 42,

        PatientCardExpirationDate = 43,

        PatientCardFieldValues = 44,

        PatientCardStatus = 45,

        PatientCardPriority = 46,

        PatientCardClaimingFirstName = 47,

        PatientCardClaimingName = 48,

        PatientMarChartPrintingPreference = 49,

        PatientLastRevision = 50,

        PatientNextRevision = 51,

        PatientIsExternallyPrepared = 52,

        PatientPriceCode = 53,

        LabResultTakenDate = 54,

        LabResultValue = 55,

        LabResultEstablishmentName = 56,

        LabResultComment = 57,

        LabResultRxLink = 58,

        LabResultClinicalServiceLink = 59,

        LabResultFormula = 60,

        LabResultLimb = 61,

        LabResultMomentOfTest = 62,

        LabResultResultRange = 63,

        VaccinationAdministrationDate = 64,

        VaccinationBoosterDate = 65,

        VaccinationComment = 66,

        VaccinationVaccineTypes = 67,

        VaccinationProductExpirationDate = 68,

        VaccinationLotNumber = 69,

        VaccinationSigDecoded = 70,

        VaccinationRefused = 71,

        VaccinationAdministeredQty = 72,

        VaccinationAdministrationSite = 73,

        VaccinationAdministrationRoute = 74,

        VaccinationVaccinator = 75,

        VaccinationEstablishmentName = 76,

        VaccinationPatientReaction = 77,

        VaccinationIsPatientCouncellingGiven = 78,

        VaccinationInformedHealthProfessional = 79,

        VaccinationReportedBy = 80,

        VaccinationSecondBoosterDate = 81,

        VaccinationThirdBoosterDate = 82,

        VaccinationProductDescription = 83,

        CarePlanNoteCarePlan = 84,

        CarePlanNoteConsultationDate = 85,

        CarePlanNoteText = 86,

        CarePlanNoteCreationDate = 87,

        CarePlanNoteSignatureUser = 88,

        PatientCompliancePackFee = 89,

        /// <summary>
        /// Vaccination fields are spread over 64–83, 90 and 102, so no single range picks them all
        /// out.
        /// </summary>
        VaccinationStatus = 90,

        PatientIsUseLiquidOrChewableFormulations = 91,

        PatientIsSnapCap = 92,

        PatientBrandAndGenericProductsPreference = 93,

        PatientDistributionMethod = 94,

        PatientCompliancePackPreparation = 95,

        PatientIsCountTabletsTwice = 96,

        PatientIsAlwaysSplitTablets = 97,

        PatientIsAlwaysOpenCompliancePack = 98,

        PatientIsDoNotSendToDispenser = 99,

        PatientCustomizedOptions = 100,

        PatientAccountReceivable = 101,

        VaccinationRefusalReason = 102,

        PillboxJustificationStartDate = 103,

        PillboxJustificationReevaluationDate = 104,

        PillboxJustificationSignature = 105,

        PillboxJustificationEndDate = 106,

        PillboxJustificationStatus = 107,

        ChronicServiceJustificationStartDate = 108,

        ChronicServiceJustificationReevaluationDate = 109,

        ChronicServiceJustificationSignature = 110,

        ChronicServiceJustificationEndDate = 111,

        ChronicServiceJustificationStatus = 112,

        PatientConsentActivationDate = 113,

        PatientConsentExpirationDate = 114,

        PatientConsentPharmacist = 115,

        PatientConsentStatus = 116,

        PatientConsentRecallDate = 117,

        PatientConsentType = 118,

        PatientAddressBilling = 119,

        PatientPaymentCardType = 120,

        PatientPaymentCardExpiryDate = 121,

        PatientPaymentCardMaskedCardNumber = 122,

        PatientPaymentCardStatus = 123,

        PatientPaymentCardUsage = 124,

        PatientMaximumPaymentsAmount = 125,

        PatientIdentityVerification = 126,

        PatientCardSpouseBirthDate = 127,

        PatientCardComment = 128,

        PatientAutoRefillPreferences = 129,

        ClinicalNoteSubject = 130,

        ClinicalNoteText = 131,

        ClinicalNoteWarning = 132,

        ClinicalNoteCreationDate = 133,

        PatientGroupName = 134,

        PatientGroupFileNumber = 135,

        PatientGroupWing = 136,

        PatientGroupRoom = 137,

        PatientGroupTable = 138,

        PatientGroupAdmission = 139,

        PatientGroupFloor = 140,

        PatientGroupBed = 141,

        PatientGroupDepartureDate = 142,

        PatientGroupReturnDate = 143,

        PatientGroupDepartureReason = 144,

        PatientLastAllergyRevision = 145,

        /// <summary>
        /// Last member of the first block; 147–4999 stay free below the prescription block.
        /// </summary>
        DisPatientLinkConfirmation = 146,

        /// <summary>
        /// Start of the prescription block.
        /// </summary>
        PrescriptionDeferred = 5000,

        PrescriptionStopped = 5001,

        PrescriptionWrittenDate = 5002,

        PrescriptionServiceDate = 5003,

        PrescriptionSubstitution = 5004,

        PrescriptionRxExpiry = 5005,

        PrescriptionRxAttribute = 5006,

        PrescriptionRxDur = 5007,

        PrescriptionTreatmentType = 5008,

        PrescriptionProduct = 5009,

        PrescriptionLotNo = 5010,

        PrescriptionProductExpiration = 5011,

        PrescriptionPrecribedQuantity = 5012,

        PrescriptionNumberOfRefills = 5013,

        PrescriptionStopDate = 5014,

        PrescriptionTotalPrecribedQuantity = 5015,

        PrescriptionQuantityIssued = 5016,

        PrescriptionDaySupply = 5017,

        PrescriptionQtyMaxIssuedByService = 5018,

        PrescriptionNextQuantityIssued = 5019,

        PrescriptionNextDaysSupply = 5020,

        PrescriptionMinimumRefillInterval = 5021,

        PrescriptionSigDecoded = 5022,

        PrescriptionIndicationDecoded = 5023,

        PrescriptionAdministrationRoute = 5024,

        PrescriptionHoaCalendarType = 5025,

        PrescriptionIsPrn = 5026,

        PrescriptionPrescriber = 5027,

        PrescriptionTotalCost = 5028,

        PrescriptionTxNumber = 5029,

        PrescriptionCompoundName = 5030,

        PrescriptionCompoundComposition = 5031,

        PrescriptionCompoundingType = 5032,

        PrescriptionCompoundingDetail = 5033,

        PrescriptionCompoundExpiration = 5034,

        PrescriptionCompoundPreparationTime = 5035,

        PrescriptionCompoundProcuredFromCompoundingRepackagingPharmacy = 5036,

        PrescriptionCompoundRecipe = 5037,

        PrescriptionAdministrativeReason = 5038,

        PrescriptionTransferredToEstablishment = 5039,

        PrescriptionCancelReason = 5040,

        /// <summary>
        /// 5041 and 5042 have no member, so Enum.IsDefined returns false for (LabelType)5041 and
        /// numbers can't be inferred by counting members.
        /// </summary>
        PrescriptionBalanceOwing = 5043,

        PrescriptionSignaturesContentContainerValidation = 5044,

        PrescriptionSignaturesFillStation = 5045,

        PrescriptionSignaturesRxEntry = 5046,

        PrescriptionSignaturesRxEntryValidation = 5047,

        PrescriptionSignaturesPatientAdvice = 5048,

        PrescriptionSignaturesDrugUtilisationReview = 5049,

        PrescriptionSignaturesRxPickUp = 5050,

        PrescriptionCopiedFromRxNumber = 5051,

        PrescriptionMarkup = 5052,

        PrescriptionDispensingFee = 5053,

        PrescriptionCompliancePackFee = 5054,

        PrescriptionCompoundingCharge = 5055,

        PrescriptionDiscount = 5056,

        PrescriptionSpecialServiceFee = 5057,

        PrescriptionIsExternallyPrepared = 5058,

        PrescriptionCompoundExpirationDuration = 5059,

        PrescriptionInterventionAuthorizationcode = 5060,

        PrescriptionExternalProvider = 5061,

        PrescriptionSignaturesDelegationContentContainerValidation = 5062,

        PrescriptionDistributionMethod = 5063,

        PrescriptionDispensingPreferencesSource = 5064,

        /// <summary>
        /// These four options (5065–5068) match the patient options 96–99 by name, one for one.
        /// </summary>
        PrescriptionIsCountTabletsTwice = 5065,

        PrescriptionIsAlwaysSplitTablets = 5066,

        PrescriptionIsAlwaysOpenCompliancePack = 5067,

        PrescriptionIsDoNotSendToDispenser = 5068,

        PrescriptionIsToCrush = 5069,

        PrescriptionIsPackAlone = 5070,

        PrescriptionCompliancePack = 5071,

        PrescriptionCustomizedOptions = 5072,

        PrescriptionBatchManagementStatus = 5073,

        PrescriptionIncludeInMar = 5074,

        PrescriptionNumberLabelToPrint = 5075,

        PrescriptionAccountReceivable = 5076,

        PrescriptionReleaseStatus = 5077,

        PrescriptionHoaCalendarEffectivePeriod = 5078,

        PrescriptionHoaCalendarDetail = 5079,

        PrescriptionHoaCalendarCompliancePackInstructions = 5080,

        PrescriptionClaimTransactions = 5081,

        PrescriptionAutoRefill = 5082,

        PrescriptionPatientPays = 5083,

        PrescriptionNoteSubject = 5084,

        PrescriptionNoteText = 5085,

        PrescriptionNoteWarning = 5086,

        PrescriptionServiceNoteSubject = 5087,

        PrescriptionServiceNoteText = 5088,

        PrescriptionNoteCreationDate = 5089,

        PrescriptionServiceNoteCreationDate = 5090,

        /// <summary>
        /// Prescription counterpart of PatientPriceCode (53).
        /// </summary>
        PrescriptionPriceCode = 5091,

        /// <summary>
        /// Last prescription value; 5093–5499 are free, leaving room for 407 more prescription
        /// members before the transfer block.
        /// </summary>
        PrescriptionPharmacist = 5092,

        /// <summary>
        /// Transfer fields span 5500–5505 and carry no In or Out part in their names, although
        /// ReferenceType separates TransferIn (7), TransferOut (8) and ElectronicTransferOut (9).
        /// </summary>
        TransferDate = 5500,

        TransferTransferredQty = 5501,

        TransferOriginalRxInformation = 5502,

        TransferContactedPharmacy = 5503,

        TransferContactedPharmacist = 5504,

        TransferPharmacist = 5505,

        /// <summary>
        /// Professional service block, 10000–10005.
        /// </summary>
        ProfessionalServiceContent = 10000,

        ProfessionalServiceCancelReason = 10001,

        ProfessionalServiceClaimTransactions = 10002,

        ProfessionalServiceNoteCreationDate = 10003,

        ProfessionalServiceNoteSubject = 10004,

        ProfessionalServiceNoteText = 10005,

        /// <summary>
        /// The only member of its block; the name matches ReferenceType.DisScheduledTransaction
        /// (18), but not the number.
        /// </summary>
        DisScheduledTransaction = 20000,

        /// <summary>
        /// Work order block, 30000–30011.
        /// </summary>
        WorkOrderDeliveryRouteType = 30000,

        WorkOrderComment = 30001,

        WorkOrderDueDate = 30002,

        WorkOrderPrePayMode = 30003,

        WorkOrderMaxPaymentAmount = 30004,

        WorkOrderPaymentCard = 30005,

        WorkOrderDeliveryAddress = 30006,

        WorkOrderDeliveryPhoneNumber = 30007,

        WorkOrderDeliveryComment = 30008,

        WorkOrderBlocked = 30009,

        WorkOrderStatus = 30010,

        WorkOrderProceededWithoutSignature = 30011,

        /// <summary>
        /// Pre-authorized refill block; its named fields end at 31008.
        /// </summary>
        PreAuthorizedRefillProgram = 31000,

        PreAuthorizedRefillNextDispenseDate = 31001,

        PreAuthorizedRefillRecurrence = 31002,

        PreAuthorizedRefillDeliveryRouteType = 31003,

        PreAuthorizedRefillComment = 31004,

        PreAuthorizedRefillRxNumbers = 31005,

        PreAuthorizedRefillRefillQty = 31006,

        PreAuthorizedRefillStatus = 31007,

        PreAuthorizedRefillSynchronizationDate = 31008,

        /// <summary>
        /// From here the 31000 block holds members without the PreAuthorizedRefill prefix, so a
        /// 31000–31999 range test for refill fields also catches 31009–31013.
        /// </summary>
        DrugAdministrationInstructorLabel = 31009,

        CareSheetContent = 31010,

        CareSheetTaskContent = 31011,

        /// <summary>
        /// Same name as ReferenceType.ChartNote, whose number is 29.
        /// </summary>
        ChartNote = 31012,

        /// <summary>
        /// Highest value; the short base leaves 32767 − 31013 = 1754 numbers above it.
        /// </summary>
        DrugAdministrationDescription = 31013,
    }
}

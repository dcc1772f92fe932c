using System;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The underlying type is byte, so every value must stay within 0 to 255; values are grouped in
    /// bands (0-2 running, 50-51 finished, 100-103 stopped abnormally, 200-202 report limits), so
    /// new states should go into the band they belong to.
    /// </summary>
    public enum TaskProgressionStatus : byte
    {
        Waiting = 0,
        InProgress = 1,
        InProgressWithErrors = 2,
        Completed = 50,
        CompletedWithErrors = 51,
        Aborted = 100,
        TimedOut = 101,
        Failed = 102,
        Expired = 103,
        TimeoutReportLimitationReached = 200,
        MaxRecordReportLimitationReached = 201,
        MaxReportSizeLimitationReached = 202,
        Unknown = 255,
        CompletedWithWarning = 52,
        AbortedWithWarning = 104,
        FailedWithWarning = 105
    }
    /// <summary>
    /// Values are not contiguous (8, 10, 11 and 14 are unused); numbers are explicit so that each
    /// member keeps its value when others are added or removed.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.TaskProgressionType))]
    public enum TaskProgressionType
    {
        Import = 1,

        Export = 2,

        ExtractPharmacyTransactions = 3,

        BuildPharmacyTransactions = 4,

        Report = 5,

        GenericReport = 6,

        Lesson = 7,

        TorsaTro = 9,

        CommerceInitialization = 12,

        TorsaTroSynchro = 13,

        InventoryMinMaxUpdate = 15,

        /// <summary>
        /// Members carrying PharmacyLinkTask are marked individually, so a new PharmacyLink kind
        /// must also get the attribute for anything that selects tasks by it to include it.
        /// </summary>
        [PharmacyLinkTask]
        PharmacyLinkTask = 16,

        [PharmacyLinkTask]
        PharmacyLinkPatientTask = 17,

        [PharmacyLinkTask]
        PharmacyLinkNotificationStatusTask = 18,

        [PharmacyLinkTask]
        PharmacyLinkUpdatePatientRegistrationTask = 19,

        [PharmacyLinkTask]
        PharmacyLinkInvalidateCacheTask = 20,

        [PharmacyLinkTask]
        PharmacyLinkGetWorkOrderFilesTask = 21,

        [PharmacyLinkTask]
        PharmacyLinkManagePaymentCardTask = 22,

        [PharmacyLinkTask]
        PharmacyLinkManagePaymentTask = 23,

        [PharmacyLinkTask]
        PharmacyLinkManageOrderTask = 24,

        [PharmacyLinkTask]
        PharmacyLinkUploadReportTask = 25,

        /// <summary>
        /// This member has no PharmacyLinkTask attribute even though it sits among the marked ones.
        /// </summary>
        PrintingTemplateReport = 26,

        [PharmacyLinkTask]
        PharmacyLinkGetUserAccountTask = 27,

        /// <summary>
        /// Carries the PharmacyLinkTask attribute although its name has no PharmacyLink prefix, so
        /// the attribute, not the name, marks the group.
        /// </summary>
        [PharmacyLinkTask]
        DeferredRegistrationCodeNotificationTask = 28,

        SendDataToSalesforceMC = 29,

        SendDataToSalesforceDC = 30,

        /// <summary>
        /// Also marked with PharmacyLinkTask without the prefix in its name.
        /// </summary>
        [PharmacyLinkTask]
        GetPharmacyLinkPatientNotificationRecipients = 31,

        ExtractPatient = 32,

        RefillReminderTrace = 33,

        [PharmacyLinkTask]
        PharmacyLinkInvalidatePatientCachesTask = 34
    }

    /// <summary>
    /// Error is set apart at 99, leaving 8 to 98 free for further lifecycle states.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.TenantStatus))]
    public enum TenantStatus
    {
        Closed = 0,
        Live = 1,
        Hold = 2,
        Converting = 3,
        Prepare = 4,
        Processing = 5,
        Cleanup = 6,
        CloseWorkflows = 7,
        Error = 99
    }

    /// <summary>
    /// No explicit values are set here, so members are numbered 0 to 3 by position and inserting
    /// one in the middle changes the numbers of those after it.
    /// </summary>
    public enum TherapyType
    {
        /// <summary>
        ///     Therapeutic reason is for a condition treated on an ongoing basis.
        /// </summary>
        ContinousChronic = 0,

        /// <summary>
        ///     Therapeutic reason is for a short term illness or condition.
        /// </summary>
        ShortTermAcute = 1,

        /// <summary>
        ///     Therapeutic reason is for a one time procedure.
        /// </summary>
        OneTime = 2,

        /// <summary>
        ///     Therapeutic reason is for a medication that is taken only when needed.
        /// </summary>
        AsNeeded = 3,

    }

    [EnumResource(typeof(Resources.Enum.ThirdPartyCardDisplay))]
    public enum ThirdPartyCardDisplay
    {
        ThirdParty = 0,
        Card = 1,
        ThirdPartyAndCard = 2
    }

    /// <summary>
    /// Values are explicit, so the order of members can change without changing their numbers.
    /// </summary>
    public enum ThirdPartyGroup
    {
        RAMQ = 0,
        CPHA = 1,
        ODB = 2,
        NLPDP = 3,
        NMS = 4,
        ABC = 5
    }

    /// <summary>
    /// Numbered by position from 0; the summary of None ties 0 to the stored value, so members must
    /// only be appended at the end.
    /// </summary>
    public enum TimeMarkerValues
    {
        /// <summary>
        ///     Indicates there is no Time Marker (This represents the database value of 0)
        /// </summary>
        None,

        /// <summary>
        ///     Indicates the performing Pharmacist is Busy during the corresponding time
        /// </summary>
        Busy,

        /// <summary>
        ///     Indicates the performing Pharmacist is Free during the corresponding time
        /// </summary>
        Free,

        /// <summary>
        ///     Indicates the performing Pharmacist is Out of Office during the corresponding time
        /// </summary>
        OutOfOffice,

        /// <summary>
        ///     Indicates the performing Pharmacist is Tentative during the corresponding time
        /// </summary>
        Tentative
    }

    /// <summary>
    /// Only Basic has an explicit value; Bearer is 1 and Cookie is 2 by position.
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// A "basic" level token.
        /// </summary>
        Basic = 0,

        /// <summary>
        /// A "bearer" level token. This can be used by external systems to authenticate from the edit tier.
        /// </summary>
        Bearer,

        /// <summary>
        /// A "cookie" level token. Login token that is used by the client tier, communicating with the edit tier.
        /// </summary>
        Cookie,

        /// <summary>
        /// The Windows identity of the process.
        /// </summary>
        Windows,

        /// <summary>
        /// The token of a cooperating service, sent as the authorization scheme.
        /// </summary>
        Cooperatif,

        /// <summary>
        /// A SAML session token read from the session cookie.
        /// </summary>
        SAML
    }

    /// <summary>
    /// Error is 0, so a default-initialised value reads as Error rather than as a result.
    /// </summary>
    public enum TraceResultCode
    {
        /// <summary>
        ///     An unknown error occured. Please contact support regarding the issue.
        /// </summary>
        Error = 0,

        /// <summary>
        ///     Get the status of the trace, the trace request is still in process.
        /// </summary>
        InProgress,

        /// <summary>
        ///     Indicates that the correspondent trace result details could be return to the called.
        /// </summary>
        Completed
    }

    /// <summary>
    /// Numbered by position from 0, so WaitingToSend is 0 and is also the default value.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.TransactionERarLevelGroup))]
    public enum TransactionERarLevelGroup
    {
        WaitingToSend,
        WaitingForReply,
        Replied
    }

    [EnumResource(typeof(Resources.Enum.TransferInOutOrderBy))]
    public enum TransferInOutOrderBy
    {
        FamilyName = 0,
        TransferDate = 1
    }

    /// <summary>
    /// Byte-backed; In is 0, and the two Out values split a transfer out into partial and complete.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.TransferInOutPatialCompleteType))]
    public enum TransferInOutPatialCompleteType : byte
    {
        In = 0,
        OutPartial = 1,
        OutComplete = 2
    }

    /// <summary>
    /// Byte-backed, with In as 0 and therefore the default.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.TransferInOutType))]
    public enum TransferInOutType : byte
    {
        In = 0,
        Out = 1
    }

    [EnumResource(typeof(Resources.Enum.TransferOutNarcoticControlledAction))]
    public enum TransferOutNarcoticControlledAction
    {
        /// <summary>
        /// Display notification to ask user if the transfer should be created.
        /// </summary>
        DisplayNotification = 0,

        /// <summary>
        /// Do not perform a transfer out and do not let user choose.
        /// </summary>
        NeverDoTransferOutNoNotification = 1,

        /// <summary>
        /// Perform a transfer out and do not let user choose.  
        /// </summary>
        AlwaysDoTransferOutNoNotification = 2
    }

    /// <summary>
    /// Codes 5 and 6 both require child prescriptions to be cancelled before the original
    /// prescription can be transferred.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.TransferOutValidationErrorCode))]
    public enum TransferOutValidationErrorCode
    {
        /// <summary>
        /// Transfer Out is not possible for a narcotic due to existing settings.
        /// </summary>
        NarcoticPrescriptionCannotBeTransferred = 0,

        /// <summary>
        /// Transfer Out is not possible for a controlled substance due to existing settings.
        /// </summary>
        ControlledPrescriptionCannotBeTransferred = 1,

        /// <summary>
        /// Transfer Out is not possible for a stopped prescription.
        /// </summary>
        StoppedPrescriptionCannotBeTransferred = 2,

        /// <summary>
        /// Transfer Out is not possible for a prescription with no remaining refills.
        /// </summary>
        PrescriptionWithNoRemainingRefillsCannotBeTransferred = 3,

        /// <summary>
        /// Transfer Out is not possible when a transfer out already exists for the targeted substance. Must cancel the 
        /// existing transfer out before doing a new transfer out for the targeted substance.
        /// </summary>
        ExistingTransferForTargetedSubstance = 4,

        /// <summary>
        /// Transfer Out is not possible because only a full transfer is possible due to the narcotic or controlled contraint.
        /// Must cancel child prescriptions before transferring the original prescription.
        /// </summary>
        NarcoticOrControlledPrescriptionMustDoFullTransfer = 5,

        /// <summary>
        /// Transfer Out is not possible because only a full transfer is possible due to the targeted generic, brand, 
        /// therapeutic class or product. Must cancel child prescriptions of the targeted substance before transferring 
        /// the original prescription.
        /// </summary>
        TargetedSubstanceMustDoFullTransfer = 6,

        /// <summary>
        /// Transfer Out give user choice to refuse electronic transfer. Show an warning message the prescription
        /// could be transferred electronicially.
        /// </summary>
        DeferredWithoutRxValidationSignatureCannotBeTransfered = 7

    }

    [EnumResource(typeof(Resources.Enum.TreatmentFidelityGroupBy))]
    public enum TreatmentFidelityGroupBy
    {
        /// <summary>
        /// Group data by patient.
        /// </summary>
        Patient = 0,

        /// <summary>
        /// Group data by refill date.
        /// </summary>
        RefillDate = 1
    }

    /// <summary>
    /// Print and Complete both limit printing to once; they differ in whether the vaccination must
    /// already be recorded on the form.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.VaccinationFormPrintOption))]
    public enum VaccinationFormPrintOption
    {
        /// <summary>
        /// Do not use this print option. You are allowed to print the vaccination form whenever you want
        /// whether the form has been completed by a health professional or not.
        /// </summary>
        DoNotManage = 0,

        /// <summary>
        /// You are allowed to print the form only once. You cannot print this form anymore.
        /// </summary>
        Print = 1,

        /// <summary>
        /// You are allowed to print the vaccination form only once if the form already includes
        /// the vaccination information (vaccination has been completed). 
        /// </summary>
        Complete = 2
    }

    /// <summary>
    /// Pairs with a count to express a booster period, for example 6 with Months for six months.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.VaccineBoosterPeriodType))]
    public enum VaccineBoosterPeriodType
    {
        Days = 0,
        Weeks = 1,
        Months = 2,
        Years = 3
    }

    /// <summary>
    /// Pending, Administered and Refused keep the same numbers as in VaccineStatus, with Planned
    /// added as 3.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.VaccineBoosterStatus))]
    public enum VaccineBoosterStatus
    {
        /// <summary>
        /// Indicates that the vaccine booster is to be administered
        /// </summary>
        Pending = 0,

        /// <summary>
        /// Indicates that the vaccine booster has been administered
        /// </summary>
        Administered = 1,

        /// <summary>
        /// Indicates that the vaccine booster has been refused
        /// </summary>
        Refused = 2,

        /// <summary>
        /// Indicates that the vaccine booster has been planned with a date that is newer then the actual date.
        /// </summary>
        Planned = 3,

        /// <summary>
        /// No booster status is set.
        /// </summary>
        NotDefined = 4,

        /// <summary>
        /// The booster is passed over.
        /// </summary>
        Skipped = 5
    }

    [EnumResource(typeof(Resources.Enum.VaccineStatus))]
    public enum VaccineStatus
    {
        /// <summary>
        /// Indicates that the vaccine is to be administered
        /// </summary>
        Pending = 0,

        /// <summary>
        /// Indicates that the vaccine has been administered
        /// </summary>
        Administered = 1,

        /// <summary>
        /// Indicates that the vaccine has been refused
        /// </summary>
        Refused = 2,

        /// <summary>
        /// The status is not defined
        /// </summary>
        Undefined = 3,

        /// <summary>
        /// The status is unknown
        /// </summary>
        Unknown = 4
    }

    /// <summary>
    /// Only Undefined has an explicit value; the rest are numbered by position, so
    /// BacillusCalmetteGuerin is 1 and Covid19 is 29, and new types must be appended at the end.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.VaccineType))]
    public enum VaccineType
    {
        Undefined = 0,
        BacillusCalmetteGuerin,
        Cholera,
        WhoopingCough,
        ETECTravellersDiarrhea,
        Diphtheria,
        JapaneseEncephalitis,
        TickBorneEncephalitis,
        YellowFever,
        Influenza,
        HepatitisA,
        HepatitisB,
        HInfluenzaeTypeA,
        HInfluenzaeTypeB,
        HInfluenzaeTypeC,
        Meningococcus,
        Mumps,
        Pneumococcus,
        Poliomyelitis,
        Rabies,
        Rotavirus,
        Measles,
        Rubella,
        Tetanus,
        Tuberculosis,
        Typhoid,
        Varicella,
        HumanPapillomavirus,
        Shingles,
        Covid19
    }

    /// <summary>
    /// DuplicateEstablishmentForHealthProfessional is 1 by position.
    /// </summary>
    public enum ValidationTag
    {
        None = 0,
        DuplicateEstablishmentForHealthProfessional
    }

    /// <summary>
    /// AnalysisLimits comes right after Level3, so anything comparing levels numerically treats it
    /// as above Level3.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.VigilanceBlockingAlertLevel))]
    public enum VigilanceBlockingAlertLevel
    {
        None = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        AnalysisLimits = 4,
        /// <summary>
        /// Alert levels of the vigilance analysis results.
        /// </summary>
        Unknown = 5,
        Advisory = 6,
        Warning = 7,
        Moderate = 8,
        Important = 9,
        Major = 10,
        Severe = 11,
        Critical = 12,
        BlockingLow = 13,
        BlockingMedium = 14,
        MonitoringDevice = 15,
        Reset = 16
    }

    /// <summary>
    /// Every caching choice except OneCache is keyed by computer name as well.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.VigilanceSessionKeyCacheType))]
    public enum VigilanceSessionKeyCacheType
    {
        /// <summary>
        /// There is no cache at all.
        /// </summary>
        NoCache = 0,

        /// <summary>
        /// There is a cache per tenant, per computer name, per action.
        /// </summary>
        CacheForTenantAndAction = 1,

        /// <summary>
        /// There is a cache per tenant, per computer name.
        /// </summary>
        CacheForTenant = 2,

        /// <summary>
        /// There is a cache per computer name and per action
        /// </summary>
        CacheForAction = 3,

        /// <summary>
        /// There is one cache for all requests
        /// </summary>
        OneCache = 4
    }

    /// <summary>
    /// The numbers in the member names are response codes and are not the enum values, which are 1
    /// and 2.
    /// </summary>
    public enum WaiveProfessionalFee
    {
        NoWaive = 0,
        WaiveOnOdbResponseCode87 = 1,
        WaiveOnOdbResponseCode88 = 2
    }

    [EnumResource(typeof(Resources.Enum.WorkOrderDeliveryFormPrintingFormat))]
    public enum WorkOrderDeliveryFormPrintingFormat
    {
        /// <summary>
        /// Indicates that thermal receipt should be use for printing of work order delivery form.
        /// </summary>
        ThermalReceipt = 0,

        /// <summary>
        /// Indicates that label format should be use for printing of work order delivery form.
        /// </summary>
        Label = 1
    }
    /// <summary>
    /// Values are powers of two so they can be combined; IsClosable | CanCancelWorkflow is 3, and
    /// None (0) means neither.
    /// </summary>
    [FlagsAttribute]
    public enum WorkflowFlag
    {
        None = 0,
        IsClosable = 1,
        CanCancelWorkflow = 2
    }

    /// <summary>
    /// Numbered by position, so Undefined is 0 and is what an unset value reads as.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.YesNoNotApplicable))]
    public enum YesNoNotApplicable
    {
        Undefined,

        Yes,

        No,

        NotApplicable
    }

    /// <summary>
    /// Codes are grouped in ranges: below 100 general, 100 to 199 account, and 200 upward password
    /// and login.
    /// </summary>
    public enum eErrorCodes
    {
        Unknown = 0,

        AccessDenied = 1,

        InvalidOperation = 2,

        InvalidArgument = 3,

        InitializationFailed = 4,

        PassiveMultiTenantMustProvideTenant = 5,

        UserMustProvideTwoFactorAuthCode = 6,

        InvalidTwoFactorAuthCode = 7,

        UserMustConfigureTwoFactorAuth = 8,

        TermsAndConditionsDisclaimerRequired = 9,

        OutsideEffectiveDate = 10,

        #region Client Account
      
        AccountLoginFailed = 100,
        
        AccountNotFound = 101,

        AccountDeactivated = 102,

        AccountLocked = 103,

        AccountMustChangePassword = 104,

        AccountWithUsernameAlreadyExists = 105,

        AccountNotAssingToAnyTenant = 106, 

        #endregion

        #region Password
        
        PasswordIsTooShort = 200,

        PasswordMustContainUpperCase = 201,

        PasswordMustContainLowerCase = 202,

        PasswordMustContainAlpha = 203,

        PasswordMustContainCharNum = 204,

        PasswordMustContainCharSpec = 205,

        PasswordCannotBeReused = 206,

        PasswordIsTooTrivial = 207,

        PasswordIsExpired = 208,

        PasswordIdenticalToOldPassword = 209,

        PasswordDoesNotMatchConfirmation = 210,
        
        DomainNotFound = 211,

        AccountTooShort = 212,

        MoreThanOneDomainSeparator = 213,

        AccountWorkStationUidInvalid = 214,

        AccountWorkStationNotFound = 215,

        AccountWorkStationWrongTenant = 216,

        /// <summary>
        /// Invalid claims.
        /// </summary>
        Claims = 225,

        /// <summary>
        /// Invalid sender.
        /// </summary>
        Sender =226,

        BadPharmacistPIN = 227,

        PasswordChanged = 228,

        TenantWithoutEstablishment = 229,

        PasswordMustBeProvided = 230,
        SystemWrongVersion = 231,
        CredentialsNotFound = 232,

        /// <summary>
        /// Indicate that the workflow service is not available, the user has to retry to login.
        /// </summary>
        WorkflowServerUnavailable = 233,

        /// <summary>
        /// EPOC used in this case is no longer valid in PharmaNet system
        /// </summary>
        EpocIsInvalid = 234,

        NoPharmacistAssociated = 235,

        DisclaimerRefused = 236,
        
        MustSelectResponsiblePharmacist = 237,
        

        /// <summary>
        /// 238 to 248 extend this range past the password codes; new codes follow 248.
        /// </summary>
        PasswordWrongPolicy = 238,

        /// <summary>
        /// The user does not have Cyvivex Login permission and cannot be accepted
        /// </summary>
        CyvivexLogInPermissionDenied = 239,

        /// <summary>
        /// Create user explanation
        /// </summary>
        CreateUserExplanation = 240,

        /// <summary>
        /// No create user role access
        /// </summary>
        NoCreateUserRoleAccess = 241,

        /// <summary>
        /// Invalid receveir.
        /// </summary>
        Receiver = 242,

        /// <summary>
        /// Reset password explanation
        /// </summary>
        ResetPasswordExplanation = 243,

        /// <summary>
        /// No reset password role access
        /// </summary>
        NoResetPasswordRoleAccess = 244,

        /// <summary>
        /// Tenant is deactivated.
        /// </summary>
        TenantDeactivated = 245,

        /// <summary>
        /// System needs to be updated.
        /// </summary>
        AssemblyVersionOutOfDate = 246,
        
        PasswordIsTooLong = 247,
        
        LockInformation = 248,
        
        #endregion

        #region Search and birth registration

        NoResult = 249,
        NotArchived = 250,
        NotFound = 251,
        BirthRegNew = 252,
        BirthRegAlreadyCorrected = 253,
        BirthRegNotFinalized = 254,
        BirthRegCorrectionExist = 255,
        BirthRegCancelationExist = 256,
        BirthRegCorrectionNotExist = 257,
        BirthRegCorrectionWaiting = 258,
        BirthRegCorrectionReceived = 259,
        BirthRegCancelationWaiting = 260,
        BirthRegCancelationReceived = 261,
        BirthRegistrationIdNotassigned = 262,
        BirthRegReportTypeIncomplete = 263,
        BirthRegByIdDifferentBirthType = 264,
        BirthRegTransitionalNumberNotAssotiated = 265,
        BirthRegTransitionalNumberNotAvailable = 266,
        BirthRegAlreadyExists = 267,
        BirthRegNotValidated = 268,
        BirthRegCorrectionRefused = 269,
        BirthRegCorrectionActionOnCorrectionFileMissing = 270,

        /// <summary>
        /// No error: the call ended without a fault.
        /// </summary>
        NO_ERROR = 271,

        /// <summary>
        /// The ERP server failed internally.
        /// </summary>
        InternalERPServerFailure = 272,

        /// <summary>
        /// The user has no access to the operation.
        /// </summary>
        NoAccessFailure = 273,

        /// <summary>
        /// A hardware error reported by a workflow.
        /// </summary>
        WFHardwareError = 274,

        /// <summary>
        /// Its own value (not 234): the messages are found by member name, so a second name on
        /// 234, 101 or 214 would hide the name of the existing code.
        /// </summary>
        CommonErrorCode_234 = 275,

        InvalidAssertion_101 = 276,

        InvalidPharmacyConfiguration_214 = 277,

        #endregion
        TOKEN_HAS_BEEN_CANCELLED = 278,

        /// <summary>
        /// The user logs on for the first time and must change the password given to him.
        /// </summary>
        USER_MUST_CHANGE_PASSWORD_AT_FIRST_LOGON = 279
    }

    /// <summary>
    /// Represents error types in a report paramter
    /// </summary>
    public enum eReportParameterErrorTypes
    {
        /// <summary>
        /// Mandatory
        /// </summary>
        Mandatory,

        /// <summary>
        /// Invalid format
        /// </summary>
        InvalidFormat
    }
}

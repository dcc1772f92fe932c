using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{

    /// <summary>
    /// Deprecated: this class is deprecated. Please instead create an enum inheriting from 'Enum'
    /// Note : Within a given class (e.g. WorkflowsParameters) the FormatType must respect the original input sent
    /// by POS,PPE (iPad), Service and are not subject to driven by the Pharmacy.
    /// </summary>
    public enum FormatType : short
    {
        /// <summary>
        /// The underlying type is short and values are explicit, so the numbers must stay as they
        /// are. Numbers 32, 50, 58 and 86 are not used.
        /// </summary>
        String = 0,
        Int = 1,
        Bool = 2,
        EnumProvince = 3,
        CultureInfo = 4,

        /// <summary>
        /// Deprecated: use EnumResource(ProductPriceType) instead
        /// </summary>
        EnumPriceType = 5,

        Decimal = 6,

        /// <summary>
        /// Deprecated: use EnumResource(typeof (PrintOrPreviewSetting)) instead
        /// </summary>
        EnumLabelAutomaticPreviewType = 7,

        /// <summary>
        /// Deprecated: use EnumResource(typeof (PrintOrPreviewSetting)) instead
        /// </summary>
        EnumCounsellingSheetAutomaticPreviewType = 8,

        DefaultSupplier = 9,

        /// <summary>
        /// Deprecated: use EnumResource(typeof (AskForSupplier)) instead
        /// </summary>
        EnumAskSupplierSource = 10,

        /// <summary>
        /// Deprecated: use EnumResource(FilingCardPrintOptionType) instead
        /// </summary>
        EnumFilingCardPrintOption = 11,

        /// <summary>
        /// Deprecated: use EnumResource(FilingCardPrintOptionType) instead
        /// </summary>
        EnumNarcoticsRxFilingCardPrintOption = 12,

        Device = 13,

        OnDemandServiceActivation = 14,
        /// <summary>
        /// Deprecated : use EnumResource(typeof (YesNoForceValue)) instead
        /// </summary>
        AskConfirmationRxDeletion = 15,

        PrintOrPreviewLabel = 16,

        CallRxAnalysisModule = 17,

        /// <summary>
        /// Deprecated: use EnumResource(typeof (PrintOrPreviewSetting)) instead
        /// </summary>
        PrintOrAutomaticPreviewOfCounsellingSheet = 18,

        /// <summary>
        /// This parameter represent the choice of the user (pharma) if he want automatic DUR call when the rx profile is loaded or not.
        /// Deprecated: use EnumResource(typeof (AutomaticDURCallStatus)) instead
        /// </summary>
        /// 
        FilterOfInteractionAlertsDisplayFromVigilance = 19,

        /// <summary>
        /// Deprecated: use EnumResource(typeof(RxListFilteringOption)) instead
        /// </summary>
        EnumRxSummaryFilter = 20,

        /// <summary>
        /// This selects the DurStopProcess flags enum, so the value is read as a combination of
        /// bits.
        /// </summary>
        DurStopProcess = 21,

        AccumulateClaims = 22,

        /// <summary>
        /// Deprecated: use EnumResource(typeof(PrivilegeAbilityToWaive)) instead
        /// </summary>
        EnumAbilityToWaive = 23,

        /// <summary>
        /// Deprecated: use EnumResource(typeof(BarCodeType)) instead
        /// </summary>
        EnumBarCodeType = 24,

        /// <summary>
        /// Deprecate : use EnumResource(typeof (ControlledNarcoticSequenceConfigType)) instead
        /// </summary>
        ControlledNarcoticSequenceConfigType = 25,

        /// <summary>
        /// Deprecated: use EnumResource(typeof (PrintOrPreviewSetting)) instead
        /// </summary>
        PrintOrAutomaticPreviewOfCompoundBreakdownList = 26,

        OnDemandServiceActivationWombat = 27,

        RxDisplaySummary = 28,

        ServicePickupOptions = 29,

        CompliancePackActivations = 30,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(FastUserAccess)) instead
        /// </summary>
        FastUserAccess = 31,

        DevicePrinterSection = 33,

        /// <summary>
        /// Deprecated: use EnumResource(typeof (PrintOrPreviewSetting)) instead
        /// </summary>
        PrintOrAutomaticPreviewOfCompoundPreparation=34,

        DURAnalysisDeferredPrescription = 35,

        /// <summary>
        /// this formatType is relative to the EnumResourceAttribute which implements the StringBaseEnum class. 
        /// </summary>
        StringDataContract = 36,

        GlobalBillingState = 37,

        AskForRefillNarcotic = 38,

        Manufacturer = 39,

        DispenseDeletionType = 40,

        RxCreationFocusField = 41,

        StopRxWhenCopyingRx = 42,

        DefaultTransferOutMode = 43,

        ConversionProduct = 44,

        BalanceOwingPrintingOption = 45,

        SortingOptions = 46,
        
        DefaultSortingOption = 47,

        QuickSelectionOptionsActivation = 48,

        StorageType = 49,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(FaxType)) instead
        /// </summary>
        EnumFaxType = 51,

        CopyRxNotes = 52,

        RxLabelTemplate = 53,

        FullNameFormat = 54,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(RemainingDaysCalculation)) instead
        /// </summary>
        RemainingDaysCalculation = 55,
        /// <summary>
        /// Numbers 56 and 57 are in use here, and 59 follows; 58 is left unused.
        /// </summary>
        FileType = 56,
        MissingRxEntryValidationSignOff = 57,
        ReceiptBreakdownLaw92 = 59,

        TorsaTroEnrollmentMethod = 60,
        FaxNumberPrintingConfiguration = 61,

        DsqMessageVersion = 62,
        /// <summary>
        /// Deprecated: Use EnumResource(typeof(ImprovementActivationType)) instead
        /// </summary>
        AutomaticPrintOrPreviewOption = 63,

        PrintReceiptLinkedToAccountReceivableOption = 64,

        SslProtocols = 65,
        PrintFormat = 66,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(DeliveryReceiptPrintingOption)) instead
        /// </summary>
        EnumDeliveryReceiptPrintingOption = 67,

        EnumExperimentalModule = 68,
        OnDemandServiceOrdering = 69,

        HoaCalendarDefinition = 70,
        ProductsPriorityNotifications = 71,

        TransferOutNarcoticControlledAction = 72,

        CompliancePackFee = 73,
        /// <summary>
        /// Deprecated: Use EnumResource(typeof (DurationPeriod)) instead
        /// </summary>
        EnumDurationPeriod = 74,

        Supplier = 75,
        /// <summary>
        /// Deprecated: Use EnumResource(typeof(ProductsToOrderManagement)) instead
        /// </summary>
        EnumProductsToOrderManagement = 76,

        EnumIncludeNewPrescriptionSynchronizationProgram = 77,
        EnumRefillPickUpSMSNotification = 78,
        EnumAutomaticPostdatedReceiptPrintingOptions = 79,
        EnumAutomaticReceiptPrintingOptions = 80,

        EnumSMSSendOnSignOffStep = 81,

        /// <summary>
        /// Deprecated. Use EnumResource(typeof(PostdatedInventoryOptions)) instead
        /// </summary>
        EnumPostdatedInventoryOptions = 82,

        EnumSMSDefaultMessageType = 83,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(InChargeAppointmentReminderMethod)) instead
        /// </summary>
        EnumInChargeAppointmentReminderMethod = 84,

        PdfPrintingMode = 85,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(TorsaTroSynchroTenants)) instead
        /// </summary>
        TorsaTroSynchroTenantsDistributionMode = 87,
        StoreHoursOfOperation = 88,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(PharmacyLinkFtpConnectionInformation)) instead
        /// </summary>
        FtpProtocol = 89,

        PharmacyLinkDueDateConfiguration = 90,
        EnumOnlinePaymentMethod = 91,

        EnumOnlineAppointmentRequestValidation = 92,
        PharmacyLinkEnablingOptions = 93,

        /// <summary>
        /// Like Int, but the value may also be absent.
        /// </summary>
        NullableInt = 94,
        EnumRxSortingOrder = 95,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(AppointmentCommunicationMethodConsent)) instead
        /// </summary>
        AllowedAppointmentCommunicationMethods = 96,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(QuickDateFilter)) instead
        /// </summary>
        QuickDateFilter = 97,

        PharmacyLinkEnablingOptionsSystem = 98,

        EnumProfessionalServiceTimeOfDisplayingFinalDocument = 99,

        EnumFtpEncoding = 100,

        PharmacyLinkSendDeferredRx = 101,

        EnumProfessionalServiceSaveAutomaticallyRxGenerated = 102,

        EnumWorkOrderDeliveryFormPrintingFormat = 103,

        EnumTabStopField = 104,

        EnumVigilanceSessionKeyCacheType = 105,

        EnumDashboardDisplay = 106,

        EnumNotCoveredAmountRxDisplay = 107,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof(DeliveryRouteTypeActivation)) instead
        /// </summary>
        EnumDeliveryRouteTypeActivation = 108,

        EnumConsentOnCreateOrConsultPatient = 109,
        EnumPharmacyLinkCostBreakdown = 110,
        MissingContentContainerValidationSignOff = 111,

        /// <summary>
        /// Deprecated: Use EnumResource(typeof (EnumMiddleSecondNameFormat)) instead
        /// </summary>
        EnumMiddleSecondNameFormat = 112,

        EnumRxEntryValidationSignatureDeletionAttribute = 113,

        EnumContentContainerValidationSignatureDeletionAttribute = 114,

        EnumRefillAuthorizationBarcodeLinkingMode = 115,
        EnumNotifyDurationAndNextQtyOnRxBecomesDeferred = 116,

        #region Integer, Guid settings

        PharmacyLinkWaitTime = 117,
        PharmacyLinkDueTime = 118,
        PharmacyLinkExpirationTime = 119,
        MinimumPatientAge = 120,
        MaximumPatientAge = 121,
        MaximumLockTime = 122,
        MaximumPost = 123,
        MaximumPatientAgeForSecondLevelRegistration = 124,
        PharmacyLinkMaximumRefillForPrescriptionWithNarcoticRx = 125,
        PrimaryServicesSort = 126,
        PharmacyLinkWeeksAhead = 127,
        DrugUsageEvaluationServicesSort = 128,
        AppointmentStartPosition = 129,
        MultidoseRemainingDays = 130,
        Guid = 131,
        ProfessionalServiceConfigurationId = 132

        #endregion
    }
}

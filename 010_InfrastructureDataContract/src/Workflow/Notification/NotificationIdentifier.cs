using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// Identifies each kind of notification a workflow can raise. Titles come from
    /// NotificationIdentifierTitles, and this enum is also the key of
    /// IWorkflowDefinition.NotificationSteps. The values are implicit, so new members must be
    /// appended at the end.
    /// </summary>
    [EnumResource(typeof(NotificationIdentifierTitles))]
    public enum NotificationIdentifier
    {
        ConfirmRenewalOnSameDay,
        ConfirmRenewalOfExpiredPrescription,
        ConfirmRenewalOfStopDateReachedPrescription,
        ConfirmRenewalBeforeMinRefillInterval,
        /// <summary>
        /// The member names are part of the contract and are used as they stand.
        /// </summary>
        AlertPrescritionTranferRequired,
        InsufficientProductQuantityOnHand,
        AskForClaiming,
        RaiseDURVigilanceAlert,
        AskForCodeOorNRamq,
        AskForCodeOorNPfss,
        MustManageEarlyRefill,
        MustManageAccomodation,
        MustManageCphaCodeEu,
        PriceDifferent,
        TotalPriceIsZero,
        UnitCostBelowAcquisitionCost,
        PricingPolicyNonExistent,
        PriceNotCalculateWithPricingPolicyCostBase,
        PricingPolicyCostBaseIsZero,
        PriceNotCalculatedWithPricingPolicyAskForClaiming,
        ProviderClaim,
        ReversalClaim,
        SynchronizePayment,
        EarlyRefillReason,
        ReversalClaimDeleteConfirmation,
        SendToParata,
        Receipt,
        DisPrescriptionPickupQuestion,
        NmsCommunicationRefused,
        DisRevertRefill,
        TorsaTroPrescriptionError,
        TorsaTroDeclineComment,
        StakeHolderSignOff,
        RefillConfirmation,
        /// <summary>
        /// Raised when a duplicate workflow is detected.
        /// </summary>
        DuplicateWorkflow,
        StashVersion,
        DisCommunication,
        NmsCommunication,
        NmsAskOtherType,
        WaiveAndDiscountNotification,
        WaiveNotification,
        DiscountNotification,
        AskWaiveAndDiscountClaimGroupBatchRefill,
        AlertServiceDateMustBeGreaterThanWrittenDate,
        AlertThirdPartyIsMissingForSpecialConsideration,
        RefillDeniedForReferenceRx,
        RefillDeniedForAdministrativeService,
        RefillDeniedForStoppedRx,
        RefillDeniedForTransferredRx,
        RefillDeniedForPackSizeLevel,
        RefillDeniedPreviousServiceNotSigned,
        MustManageSameDayRefill,
        RemainingRefillsForRamqValidation,
        AskForRefillNarcotic,
        DoNotAllowRefillNarcotic,
        RefillOpioidDependencyValidation,
        RxAlreadyStopped,
        RxAlreadyActive,
        RxInvalidStopDate,
        RxStatusDateCantBeBeforePrescriptionWrittenDate,
        RxStatusDateEarlierThanLastPickupDate,
        RxStopNotAllowed,
        CancelReason,
        CreateProfessionalServicePrescription,
        ProductOrPackDisabled,
        ConfirmRenewalMissingQuantityToRefill,
        AskForCopyNotes,
        AskPreparationAdjustment,
        TransferOutInOtherPharmacyError,
        AskSpcPriceAdjustment,
        AskAACPrice,
        ConfirmUnmappedProductPackFromConversion,
        ExternalProvider,
        AskTotalPrice,
        MustManageSyringe,
        MandatoryCompoundingCategory,
        AskForEditRxBecauseHighestPriorityAvailable,
        AskForEditRxBecauseProductPackIsNotFavorite,
        RaiseRxEntryValidationSignOffMissingNotification,
        AskToSendNotification,
        MustManageVaccination,
        CreateDeviceRxReminderNotification,
        CreateVaccinePrescription,
        MustManageEmergencyDrugAdministration,
        ManageQtyMaxIssuedByService,
        AskForEditRxBecauseGenericProductWasSelected,
        AskForEditRxBecauseBrandProductWasSelected,
        CompleteExternalProviderInformationRequest,
        PharmacyLinkSyncPatientWaitAfterTask,
        RefundPaymentConfirmation,
        NewPaymentAttemptQuestion,
        RefundPaymentAccessDeniedNotification,
        PharmacyLinkSyncPatientErrorRequest,
        ProductLegalStatusChanged,
        AddToWorkOrder,
        ValidateRelatedWorkOrder,
        RefundAndReopenWorkOrderConfirmation,
        NewRefundAndReopenWorkOrderAttemptQuestion,
        ConfirmInitialMeeting,
        MustManageCovid19,
        RaiseContentContainerValidationSignOffMissingNotification,
        ValidateProceedAutoRefill,
        ProductChangedValidation,
        RefillDeniedForValidation,
        PrescriptionPackSizeLevelModified,
        UpdatePatientQuebecPhn,
        PreventRxRefillNonRefillablePrescriptions,
        SendStopRxAccessDeniedNotification,
        /// <summary>
        /// The last member; new identifiers go after it.
        /// </summary>
        NotifyOnRxBecomesDeferred
    }
}

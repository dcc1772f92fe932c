namespace Pharmacy.DataContract.Workflow.Definition
{
    /// <summary>
    /// Keys that name workflow requests and context parameters. A workflow step and its handler
    /// have to use the same string, so changing a value breaks every caller that uses the old text.
    /// </summary>
    public static class WorkflowRequestDefinition
    {
        /// <summary>
        /// Requests that a prescription be printed
        /// </summary>
        public const string PrintPrescriptionRequest = "Prescription.Print.PrintingQueueDataContract";

        /// <summary>
        /// Requests that a filing card be printed
        /// </summary>
        public const string PrintFilingCardRequest = "Prescription.Print.PrintingQueueDataContract";

        /// <summary>
        /// Requests that an opioid leaflet be printed
        /// </summary>
        public const string PrintOpioidLeafletRequest = "Prescription.Print.PrintingQueueDataContract";

        /// <summary>
        /// Requests that a balanceowing be printed
        /// </summary>
        public const string PrintBalanceOwing = "Prescription.Print.PrintBalanceOwing";

        /// <summary>
        /// Requests that a patient label be printed
        /// </summary>
        public const string PrintPatientLabel = "Prescription.Print.PrintPatientLabel";

        /// <summary>
        /// Requests that a question be asked to print a transfer in document
        /// </summary>
        public const string PrintTransferInQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PrintTransferInQuestionRequest";

        /// <summary>
        /// Requests that a question be asked to preview a transfer in document
        /// </summary>
        public const string PreviewTransferInQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PreviewTransferInQuestionRequest";

        /// <summary>
        /// Requests that a question be asked to print a Verbal Rx
        /// </summary>
        public const string PrintVerbalRxQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PrintVerbalRxQuestionRequest";

        /// <summary>
        /// Requests that a question be asked to preview a Verbal Rx
        /// </summary>
        public const string PreviewVerbalRxQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PreviewVerbalRxQuestionRequest";

        /// <summary>
        /// Requests that a question be asked to print a Narcotics Rx
        /// </summary>
        public const string PrintNarcoticsRxQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PrintNarcoticsRxQuestionRequest";

        /// <summary>
        /// Requests that a question be asked to preview a Narcotics Rx
        /// </summary>
        public const string PreviewNarcoticsRxQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PreviewNarcoticsRxQuestionRequest";

        /// <summary>
        /// Requests that a question be asked to print a Signed Rx
        /// </summary>
        public const string PrintSignedRxQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PrintSignedRxQuestionRequest";

        /// <summary>
        /// Requests that a question be asked to preview a Signed Rx
        /// </summary>
        public const string PreviewSignedRxQuestionRequest = "Prescription.CreatePrescription.WorkflowMessage.PreviewSignedRxQuestionRequest";

        /// <summary>
        /// Requests that a professional service be printed
        /// </summary>
        public const string PrintProfessionalService = "ProfessionalService.Print.PrintProfessionalService";

        /// <summary>
        /// Context property in which to store the way the workflow was invoked
        /// </summary>
        public const string WorkflowExecutionPath = "WorkflowExecutionPath";

        /// <summary>
        /// Requests that check be done for required field CPHACodeEU.
        /// </summary>
        public const string MustManageCphaCodeEuRequest = "Prescription.CreatePrescription.WorkflowMessage.MustManageCphaCodeEuRequest";

        /// <summary>
        /// Requests that check be done for required field Accomodation.
        /// </summary>
        public const string MustManageAccomodationRequest = "Prescription.CreatePrescription.WorkflowMessage.MustManageAccomodationRequest";

        /// <summary>
        /// Requests that check be done for required field EarlyRefill.
        /// </summary>
        public const string MustManageEarlyRefillRequest = "Prescription.CreatePrescription.WorkflowMessage.MustManageEarlyRefillRequest";

        /// <summary>
        /// Requests that check be done for field CodeOrN.
        /// </summary>
        public const string AskForCodeOorNRequest = "Prescription.CreatePrescription.WorkflowMessage.AskForCodeOorNRequestRequest";

        /// <summary>
        /// Requests that check be done for field Ramq CodeOrN
        /// </summary>
        public const string RamqAskForCodeOorNRequest = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNRequestRequest";

        /// <summary>
        /// Requests that check be done for field Ramq CodeOor6
        /// </summary>
        public const string RamqAskForCodeOor6Request = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOor6RequestRequest";

        /// <summary>
        /// Requests that check be done for field Ramq CodeOorNor6
        /// </summary>
        public const string RamqAskForCodeOorNor6Request = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNor6RequestRequest";

        /// <summary>
        /// Requests that check be done for field Ramq CodePorN
        /// </summary>
        public const string RamqAskForCodePorNRequest = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorNRequestRequest";

        /// <summary>
        /// Requests that check be done for field Ramq CodePorOor6
        /// </summary>
        public const string RamqAskForCodePorOor6Request = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorOor6RequestRequest";

        /// <summary>
        /// Requests that check be done for required field SameDayRefill.
        /// </summary>
        public const string MustManageSameDayRefillRequest = "Prescription.CreatePrescription.WorkflowMessage.MustManageSameDayRefillRequest";

        /// <summary>
        /// Requests that check be done for required field EmergencyTransportCode.
        /// </summary>
        public const string ManageEmergencyTransportCodes = "Prescription.CreatePrescription.WorkflowMessage.ManageEmergencyTransportCodes";

        /// <summary>
        /// Requests that check be done for required field Syringe.
        /// </summary>
        public const string MustManageSyringeRequest = "Prescription.CreatePrescription.WorkflowMessage.MustManageSyringeRequest";

        /// <summary>
        /// Requests that check be done for required field Vaccination.
        /// </summary>
        public const string MustManageVaccinationRequest = "Prescription.CreatePrescription.WorkflowMessage.MustManageVaccinationRequest";

        /// <summary>
        /// Requests that check be done for required field Covid19.
        /// </summary>
        public const string MustManageCovid19Request = "Prescription.CreatePrescription.WorkflowMessage.MustManageCovid19Request";

        /// <summary>
        /// Requests that check be done for required field EmergencyDrugAdministration.
        /// </summary>
        public const string MustManageEmergencyDrugAdministrationRequest = "Prescription.CreatePrescription.WorkflowMessage.MustManageEmergencyDrugAdministrationRequest";

        /// <summary>
        /// Requests that check be done for required field NaloxoneTrainingCodes.
        /// </summary>
        public const string ManageNaloxoneTrainingCodes = "Prescription.CreatePrescription.WorkflowMessage.ManageNaloxoneTrainingCodes";

        /// <summary>
        /// Requests that check be done for required field AntiviralsCriteria.
        /// </summary>
        public const string ManageAntiviralsCriteria = "Prescription.CreatePrescription.WorkflowMessage.ManageAntiviralsCriteria";

        /// <summary>
        /// Requests that check be done for required field CounsellingSheet.
        /// </summary>
        public const string DisplayCounsellingSheetRequest = "Prescription.DisplayCounsellingSheetRequest";

        /// <summary>
        /// Requests that a notification be displayed
        /// </summary>
        public const string NotificationResponseRequest = "Prescription.WorkflowMessage.NotificationResponseRequest";
        
        /// <summary>
        /// Requests that a durs checked for a prescription
        /// </summary>
        public const string CheckDurRequest = "Prescription.CreatePrescription.CheckDurRequest";

        /// <summary>
        /// Requests that a price be evaluate for a prescription
        /// </summary>
        public const string EvaluatePriceCodeRequest = "Prescription.CreatePrescription.EvaluatePriceCodeRequest";

        /// <summary>
        /// Requests to get the task and claim price screen
        /// </summary>
        public const string PutPriceCodeRequest = "Prescription.CreatePrescription.PutPriceCodeRequest";

        /// <summary>
        /// The unity identifier of the loaded prescription
        /// </summary>
        public const string PrescriptionIdentifierParameter = "PrescriptionIdentifier";

        /// <summary>
        /// The rx number of the loaded prescription
        /// </summary>
        public const string PrescriptionRxNumberParameter = "PrescriptionRxNumber";

        /// <summary>
        /// The rx unique id of the loaded prescription
        /// </summary>
        public const string PrescriptionRxUniqueIdParameter = "PrescriptionRxUniqueId";

        /// <summary>
        /// The tx number of the loaded prescription
        /// </summary>
        public const string PrescriptionTxNumberParameter = "PrescriptionTxNumber";

        /// <summary>
        /// Key of the prompt shown when a prescription is deleted.
        /// </summary>
        public const string DeletePrescriptionPromptRetractAbort = "DeletePrescriptionPromptRetractAbort";

        /// <summary>
        /// Add Patient Prompt Type
        /// </summary>
        public const string AddPatientPromptPatientRecordType = "AddPatientPromptPatientRecordType";

        /// <summary>
        /// Consult Patient Prompt For Patient Validation
        /// </summary>
        public const string ConsultPatientPromptForPatientValidation = "ConsultPatientPromptForPatientValidation";

        /// <summary>
        /// Consult Patient Prompt For Patient Link Confirmation
        /// </summary>
        public const string ConsultPatientPromptForPatientLinkConfirmation = "ConsultPatientPromptForPatientLinkConfirmation";

        /// <summary>
        /// Consult Patient Prompt ForNo Dis Sync
        /// </summary>
        public const string ConsultPatientPromptForNoDisSync = "ConsultPatientPromptForNoDisSync";

        /// <summary>
        /// Consult Patient Has Pending Transactions
        /// </summary>
        public const string ConsultPatientHasPendingTransactions = "ConsultPatientHasPendingTransactions";

        /// <summary>
        /// Consult Patient Is Required Birthdate
        /// </summary>
        public const string ConsultPatientIsRequiredBirthdate = "ConsultPatientIsRequiredBirthdate";

        /// <summary>
        /// Consult Patient Is Required Contact Number
        /// </summary>
        public const string ConsultPatientIsRequiredContactNumber = "ConsultPatientIsRequiredContactNumber";

        /// <summary>
        /// Consult Patient Is Required First Name
        /// </summary>
        public const string ConsultPatientIsRequiredFirstName = "ConsultPatientIsRequiredFirstName";

        /// <summary>
        /// Consult Patient Is Required Gender
        /// </summary>
        public const string ConsultPatientIsRequiredGender = "ConsultPatientIsRequiredGender";

        /// <summary>
        /// Consult Patient Is Required Home Address
        /// </summary>
        public const string ConsultPatientIsRequiredHomeAddress = "ConsultPatientIsRequiredHomeAddress";

        /// <summary>
        /// Consult Patient Notification Request
        /// </summary>
        public const string ConsultPatientNotificationRequest = "ConsultPatientNotificationRequest";

        /// <summary>
        /// Consult Patient Refresh Request
        /// </summary>
        public const string ConsultPatientRefreshRequest = "ConsultPatientRefreshRequest";

        /// <summary>
        /// Start Patient Consultation Request
        /// </summary>
        public const string StartPatientConsultationRequest = "StartPatientConsultationRequest";

        /// <summary>
        /// Consult Patient Dis Profile Refresh
        /// </summary>
        public const string ConsultPatientDisProfileRefresh = "ConsultPatientDisProfileRefresh";

        /// <summary>
        /// Merge Patient Destination Must Be Synced
        /// </summary>
        public const string MergePatientDestinationMustBeSynced = "MergePatientDestinationMustBeSynced";

        /// <summary>
        /// Merge Patient Has Pending Transactions
        /// </summary>
        public const string MergePatientHasPendingTransactions = "MergePatientHasPendingTransactions";

        /// <summary>
        /// Patient to import does not match local patient
        /// </summary>
        public const string PatientToImportNotMatchingLocalPatientRequest = "Patient.WorkflowMessage.PatientToImportNotMatchingLocalPatient";

        /// <summary>
        /// Update patient quebec phn
        /// </summary>
        public const string UpdatePatientQuebecPhnRequest = "Patient.WorkflowMessage.UpdatePatientQuebecPhn";

        /// <summary>
        /// Ask consent
        /// </summary>
        public const string AskConsentRequest = "Patient.WorkflowMessage.AskConsentRequest";

        /// <summary>
        /// Ask for NMS link's sub-Type 
        /// </summary>
        public const string NmsAskLinkTypeRequest = "Patient.WorkflowMessage.NmsAskLinkTypeRequest";

        /// <summary>
        /// Ask for providers (no prof num, name& last name) select openlist 
        /// </summary>
        public const string NmsAskOtherTypeRequest = "Prescription.WorkflowMessage.NmsAskOtherTypeRequest";

        /// <summary>
        /// Validate MedicationType Other
        /// </summary>
        public const string NmsAskOtherTypeValidationError = "Prescription.WorkflowMessage.NmsAskOtherTypeValidationError";

        /// <summary>
        /// TorsaTro error occurred
        /// </summary>
        public const string TorsaTroErrorRequest = "Patient.WorkflowMessage.TorsaTroErrorRequest";

        /// <summary>
        /// TorsaTro e-mar error occurred
        /// </summary>
        public const string TorsaTroEmarErrorRequest = "Patient.WorkflowMessage.TorsaTroEmarErrorRequest";

        /// <summary>
        /// TorsaTro desactivation
        /// </summary>
        public const string TorsaTroDesactivationRequest = "Patient.WorkflowMessage.TorsaTroDesactivationRequest";

        /// <summary>
        /// Confirm TorsaTro desactivation confirmation
        /// </summary>
        public const string TorsaTroDesactivationConfirmationRequest = "Patient.WorkflowMessage.TorsaTroDesactivationConfirmationRequest";

        /// <summary>
        /// Confirm TorsaTro desactivation other reason
        /// </summary>
        public const string TorsaTroDesactivationOtherReasonRequest = "Patient.WorkflowMessage.TorsaTroDesactivationOtherReasonRequest";

        /// <summary>
        /// TorsaTro error occurred
        /// </summary>
        public const string TorsaTroPrescriptionErrorRequest = "Prescription.WorkflowMessage.TorsaTroErrorRequest";

        /// <summary>
        /// TorsaTro verbal authority
        /// </summary>
        public const string TorsaTroPatientVerbalConsentNotificationRequest = "Prescription.Notification.TorsaTroPatientVerbalConsent";

        /// <summary>
        /// TorsaTro ready to pickup confirmation request
        /// </summary>
        public const string TorsaTroReadyToPickupRequest = "Patient.WorkflowMessage.TorsaTroReadyToPickupRequest";
        
        /// <summary>
        /// TorsaTro ready to pickup confirmation response
        /// </summary>
        public const string TorsaTroReadyToPickupResponse = "Patient.WorkflowMessage.TorsaTroReadyToPickupResponse";

        /// <summary>
        /// Key for asking for a comment when a TorsaTro request is declined.
        /// </summary>
        public const string DeclineCommentRequest = "Prescription.TorsaTro.WorkflowMessage.DeclineComment";

        /// <summary>
        /// Key for reporting a TorsaTro eRar error on a prescription. It is separate from
        /// TorsaTroPrescriptionErrorRequest.
        /// </summary>
        public const string TorsaTroERarErrorRequest = "Prescription.WorkflowMessage.TorsaTroERarErrorRequest";

        /// <summary>
        /// Key for the receipt notification. It has no namespace prefix, unlike most prescription
        /// keys.
        /// </summary>
        public const string ReceiptNotificationRequest = "ReceiptNotificationRequest";

        /// <summary>
        /// Key raised when the product of a prescription has changed.
        /// </summary>
        public const string ProductHasChangedRequest = "Prescription.ProductHasChangedRequest";

        /// <summary>
        /// Key for the limited use product message.
        /// </summary>
        public const string LimitedUseProductRequest = "Prescription.WorkflowMessage.LimitedUseProduct";

        /// <summary>
        /// Key for asking for a RAMQ special consideration.
        /// </summary>
        public const string RamqAskForSpecialConsiderationRequest = "Prescription.WorkflowMessage.RamqAskForSpecialConsiderationRequest";
        /// <summary>
        /// Key for asking for a RAMQ special consideration in the methadone case. It is kept
        /// separate from the general request.
        /// </summary>
        public const string RamqAskForMethadoneSpecialConsiderationRequest = "Prescription.WorkflowMessage.RamqAskForMethadoneSpecialConsiderationRequest";
        /// <summary>
        /// Key for adding a special consideration to a prescription.
        /// </summary>
        public const string AddSpecialConsiderationRequest = "Prescription.AddSpecialConsideration";

        /// <summary>
        /// Key raised when the quantity on hand is lower than needed.
        /// </summary>
        public const string InsufficientProductQuantityOnHandRequest = "Prescription.WorkflowMessage.InsufficientProductQuantityOnHand";
        /// <summary>
        /// Key for asking the reason for a prescription.
        /// </summary>
        public const string ReasonPrescriptionRequest = "Prescription.WorkflowMessage.ReasonPrescriptionRequest";
        /// <summary>
        /// Key for confirming the initial meeting.
        /// </summary>
        public const string ConfirmInitialMeetingRequest = "Prescription.WorkflowMessage.ConfirmInitialMeetingRequest";
        /// <summary>
        /// Key for asking whether to submit a claim.
        /// </summary>
        public const string AskForClaiming = "Prescription.WorkflowMessage.AskForClaiming";
	    /// <summary>
	    /// Key for asking whether to copy the prescription for a substitution.
	    /// </summary>
	    public const string AskForRxSubstitutionCopy = "Prescription.WorkflowMessage.AskForRxSubstitutionCopy";
        /// <summary>
        /// Edit prompts raised when a higher priority product, a non-favorite pack, a generic
        /// product or a brand product is involved.
        /// </summary>
        public const string AskForEditRxBecauseHighestPriorityAvailable = "Prescription.WorkflowMessage.AskForEditRxBecauseHighestPriorityAvailable";
        public const string AskForEditRxBecauseProductPackIsNotFavorite = "Prescription.WorkflowMessage.AskForEditRxBecauseProductPackIsNotFavorite";
        public const string AskForEditRxBecauseGenericProductWasSelected = "Prescription.WorkflowMessage.AskForEditRxBecauseGenericProductWasSelected";
        public const string AskForEditRxBecauseBrandProductWasSelected = "Prescription.WorkflowMessage.AskForEditRxBecauseBrandProductWasSelected";
        /// <summary>
        /// Key for asking to modify the prescription.
        /// </summary>
        public const string AskToModifyRx = "Prescription.WorkflowMessage.AskToModifyRx";
        /// <summary>
        /// Key for confirming a prescription whose stop date has been reached.
        /// </summary>
        public const string ConfirmStopDateReachedPrescriptionRequest = "Prescription.WorkflowMessage.ConfirmStopDateReachedPrescription";
        /// <summary>
        /// Key for sending the prescription to the dispenser.
        /// </summary>
        public const string SendToDispenserRequest = "Prescription.WorkflowMessage.SendToDispenserRequest";
        /// <summary>
        /// Key for validating remaining refills against RAMQ rules. It has no namespace prefix.
        /// </summary>
        public const string RemainingRefillsForRamqValidation = "RemainingRefillsForRamqValidation";
        /// <summary>
        /// Key raised when too many product packs match. It has no namespace prefix.
        /// </summary>
        public const string TooManyProductPack = "TooManyProductPack";
        /// <summary>
        /// Key for selecting a PIN.
        /// </summary>
        public const string PinSelectionRequest = "PinSelectionRequest";
        /// <summary>
        /// Key raised when the product or pack is disabled.
        /// </summary>
        public const string ProductOrPackDisabledValidation = "Prescription.WorkflowMessage.ProductOrPackDisabledValidation";
        /// <summary>
        /// Key for asking whether to pay by credit card through the portal.
        /// </summary>
        public const string AskToPayByCreditCardThroughPortalRequest= "Prescription.WorkflowMessage.AskToPayByCreditCardThroughPortalRequest";
        /// <summary>
        /// Key raised when access to refund a payment is denied.
        /// </summary>
        public const string PrescriptionRefundPaymentAccessDeniedNotificationRequest= "Prescription.WorkflowMessage.RefundPaymentAccessDeniedNotificationRequest";

        /// <summary>
        /// Key for validating changes to an imported product.
        /// </summary>
        public const string ValidateImportedProductModified = "Prescription.WorkflowMessage.ValidateImportedProductModified";

        /// <summary>
        /// Key for validating a fractional quantity of a product that cannot be divided.
        /// </summary>
        public const string ValidateFractionatedIndivisibleProduct = "Prescription.WorkflowMessage.ValidateFractionatedIndivisibleProduct";

        /// <summary>
        /// Get Dis User Credentials
        /// </summary>
        public const string GetDisUserCredentialsRequest = "GetDisUserCredentials";

        /// <summary>
        /// PublishPatientSearchDis Result Request
        /// </summary>
        public const string PublishPatientSearchDisResultRequest = "PublishPatientSearchDisResultRequest";

        /// <summary>
        /// PublishPatientSearchDis Add Result Request
        /// </summary>
        public const string PublishPatientSearchDisAddResultRequest = "PublishPatientSearchDisAddResultRequest";

        /// <summary>
        /// PublishPatientSearchDis Parameters Request
        /// </summary>
        public const string PublishPatientSearchDisParametersRequest = "PublishPatientSearchDisParametersRequest";
        
        /// <summary>
        /// Gets dis certificate credentials for DUR check
        /// </summary>
        public const string GetDisCertificateCredentialForPrescriptionDetailsRequest = "GetDisCertificateCredentialForPrescriptionDetailsRequest";

        /// <summary>
        /// Gets dis certificate credentials for continue prescription summary
        /// </summary>
        public const string GetDisCertificateCredentialForContinuePrescriptionSummaryRequest = "GetDisCertificateCredentialForContinuePrescriptionSummaryRequest";

        /// <summary>
        /// Gets dis certificate credentials for continue profile summary
        /// </summary>
        public const string GetDisCertificateCredentialForContinueProfileSummaryRequest = "GetDisCertificateCredentialForContinueProfileSummaryRequest";

        /// <summary>
        /// Gets dis certificate credentials for patient medication summary
        /// </summary>
        public const string GetDisCertificateCredentialForPatientMedicationSummaryRequest = "GetDisCertificateCredentialForPatientMedicationSummaryRequest";

        /// <summary>
        /// Gets dis certificate credentials for medication prescription fill summary
        /// </summary>
        public const string GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest = "GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest";

        /// <summary>
        /// Gets dis certificate credentials for medication dispense detail
        /// </summary>
        public const string GetDisCertificateCredentialForMedicationDispenseDetailRequest = "GetDisCertificateCredentialForMedicationDispenseDetailRequest";

        /// <summary>
        /// Gets dis certificate credentials for continue medication prescription fill summary
        /// </summary>
        public const string GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest = "GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest";

        /// <summary>
        /// Informs that dis request notification is blocking
        /// </summary>
        public const string GenericBlockingDisRequestNotification = "DIS.RequestNotificationInteraction";

        /// <summary>
        /// Key for a DIS drug utilization review request on a prescription.
        /// </summary>
        public const string DisDurRequest = "DIS.Prescription.DurRequest";

        /// <summary>
        /// Key for adding issue management on DIS.
        /// </summary>
        public const string DisAddIssueManagementRequest = "DIS.Prescription.DisAddIssueManagementRequest";
        /// <summary>
        /// Informs that communication result notification 
        /// </summary>
		public const string CommunicationNotificationRequest = "CommunicationNotificationRequest";

        /// <summary>
        /// Key raised when NMS communication is refused.
        /// </summary>
        public const string NmsCommunicationRefusedRequest = "NmsCommunicationRefusedRequest";

        /// <summary>
        /// Key for confirming an NMS delete.
        /// </summary>
        public const string NmsDeleteConfirmationRequest = "NmsDeleteConfirmationRequest";

        /// <summary>
        /// Key for the notification that asks for a cancel reason.
        /// </summary>
        public const string CancelReasonNotificationRequest = "CancelReasonNotificationRequest";

		/// <summary>
		/// Keys for family update prompts: confirmation, selection, and the case where the family
		/// cannot be updated.
		/// </summary>
		public const string DisplayUpdateFamilyConfirmation = "DisplayUpdateFamilyConfirmation";

		public const string DisplayUpdateFamilySelection = "DisplayUpdateFamilySelection";

		public const string DisplayCannotUpdateFamily = "DisplayCannotUpdateFamily";

		/// <summary>
		/// Key for the AAC price request on a prescription.
		/// </summary>
		public const string AACPriceRequest = "Prescription.AACPriceRequest";

		/// <summary>
		/// Key for choosing an external provider on a prescription.
		/// </summary>
		public const string ExternalProviderRequest = "Prescription.ExternalProviderRequest";

        /// <summary>
        /// Ask total price
        /// </summary>
		public const string AskTotalPriceRequest = "Prescription.AskTotalPriceRequest";

	}
}

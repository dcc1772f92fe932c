/*
 * Declares an abstract prescription-service workflow definition that fills the inherited
 * parameter, request and notification-step collections when a subclass is constructed, and keeps
 * no other state. Public constants give prescription request names built on
 * ScreenNameKeys.Prescription so other code can use the same keys. The constructor works in a
 * fixed order. It first declares three input parameters. It then registers a long list of named
 * data requests, each paired with the type exchanged under that name. Finally it calls
 * AddNotificationSteps, which tags each NotificationIdentifier with a NotificationStep value of
 * None, BeforeDur, AfterDur, BeforeClaim or AfterClaim.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow.Definition.Claim;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Abstract with only a protected constructor, so it is only ever built as part of a derived
    /// definition. Every such subclass inherits these registrations on top of whatever
    /// ClaimViewerBaseWorkflowDefinition sets up.
    /// </summary>
    public abstract class PrescriptionServiceWorkflowDefinitionBase : ClaimViewerBaseWorkflowDefinition
    {   
        /// <summary>
        /// Each of these is a compile-time constant, so ScreenNameKeys.Prescription must itself be
        /// a constant string. The concatenated value is copied into every assembly that references
        /// it, so changing a suffix here means rebuilding those callers. With a prefix P, this
        /// value is "P.ConsultPatient".
        /// </summary>
        public const string ConsultationPatientRequest = ScreenNameKeys.Prescription + ".ConsultPatient";
        /// <summary>
        /// Uses the ".WorkflowMessage." segment like most message requests below; the string is the
        /// key, so the whole name must match for a lookup to hit.
        /// </summary>
        public const string SignOffNotificationRequest = ScreenNameKeys.Prescription + ".WorkflowMessage.SignOff";
        /// <summary>
        /// This name and the next differ only by the "Ask" in the suffix, so the two are separate
        /// keys. The notification step AskPreparationAdjustment is registered at the end of
        /// AddNotificationSteps with NotificationStep.None.
        /// </summary>
        public const string AskPreparationAdjustmentRequest = ScreenNameKeys.Prescription + ".WorkflowMessage.AskPreparationAdjustmentRequest";
        public const string PreparationAdjustmentRequest = ScreenNameKeys.Prescription + ".WorkflowMessage.PreparationAdjustmentRequest";
        /// <summary>
        /// The Spc price variant has only the "Ask" form declared here, with no matching non-Ask
        /// constant.
        /// </summary>
        public const string AskSpcPriceAdjustmentRequest = ScreenNameKeys.Prescription + ".WorkflowMessage.AskSpcPriceAdjustmentRequest";

        /// <summary>
        /// This is the only constant without the ScreenNameKeys.Prescription prefix, so its value
        /// is the bare literal text.
        /// </summary>
        public const string ActiveRedirectPackRequest = "ActiveRedirectPackRequest";

		/// <summary>
		/// Its notification identifier, AddToWorkOrder, is registered with NotificationStep.None in
		/// AddNotificationSteps.
		/// </summary>
		public const string AddToWorkOrderRequest = ScreenNameKeys.Prescription + ".WorkflowMessage.AddToWorkOrderRequest";

        /// <summary>
        /// This name carries no ".WorkflowMessage." segment, unlike the request constants around
        /// it.
        /// </summary>
        public const string PrescriptionTasksStashData = ScreenNameKeys.Prescription + ".PrescriptionTasksStashData";
        /// <summary>
        /// Matches the ProductChangedValidation notification identifier, which AddNotificationSteps
        /// registers with NotificationStep.None.
        /// </summary>
        public const string ProductChangedValidationRequest = ScreenNameKeys.Prescription + ".WorkflowMessage.ProductChangedValidationRequest";

        /// <summary>
        /// By C# rules the base constructor body runs before this one. The order here is
        /// parameters, then requests, then notification steps.
        /// </summary>
        protected PrescriptionServiceWorkflowDefinitionBase()
        {
            // Each parameter is declared only by name and ValueType. PrescriptionIdentifier
            // expects a Guid, while the Rx and Tx numbers below are typed as strings, not numbers.
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionIdentifier", ValueType = typeof(System.Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionRxNumber", ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionTxNumber", ValueType = typeof(string) });

            // Print requests carry a PrintingQueueDataContract as their payload type rather than a
            // WorkflowMessage.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".Print.PrintingQueueDataContract", Type = typeof(PrintingQueueDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".Print.PrintingQueueDataContract", Type = typeof(PrintingQueueDataContract) });
            // Four Print/Preview question pairs follow: transfer-in, verbal Rx, narcotics Rx and
            // signed Rx, all typed WorkflowMessage. Their notification steps differ.
            // PrintTransferInQuestion and PrintVerbalRxQuestion are AfterClaim, while
            // PrintNarcoticsRxQuestion and PrintSignedRxQuestion are None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PrintTransferInQuestionRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PreviewTransferInQuestionRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PrintVerbalRxQuestionRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PreviewVerbalRxQuestionRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PrintNarcoticsRxQuestionRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PreviewNarcoticsRxQuestionRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PrintSignedRxQuestionRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.PreviewSignedRxQuestionRequest", Type = typeof(WorkflowMessage) });
            // Balance-owing and patient-label printing use the same PrintingQueueDataContract
            // payload as the print queue request.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".Print.PrintBalanceOwing", Type = typeof(PrintingQueueDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".Print.PrintPatientLabel", Type = typeof(PrintingQueueDataContract) });
            // The MustManage fee requests pair with notification identifiers spelled with a
            // lower-case "mustManage" prefix and a "Fees" suffix. All of those are registered with
            // NotificationStep.None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageCphaCodeEuRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageAccomodationRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageEarlyRefillRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageSameDayRefillRequest", Type = typeof(WorkflowMessage) });
            // Unlike the neighbouring requests, this name has no "MustManage" or "Ask" prefix. Its
            // notification ManageEmergencyTransportCodes is registered with NotificationStep.None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.ManageEmergencyTransportCodes", Type = typeof(WorkflowMessage) });
            // The non-Ramq code question. Its notification AskForCodeOorN is AfterDur, as are all
            // five Ramq code variants registered next.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.AskForCodeOorNRequestRequest", Type = typeof(WorkflowMessage) });
            
            // The five Ramq code requests differ only in the letter and digit combination inside
            // the name. Each is a distinct key, and each has its own AfterDur notification
            // identifier.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.RamqAskForCodeOorNRequestRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.RamqAskForCodeOor6RequestRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.RamqAskForCodeOorNor6RequestRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.RamqAskForCodePorNRequestRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.RamqAskForCodePorOor6RequestRequest", Type = typeof(WorkflowMessage) });
            // Its notification AskForRxSubstitutionCopy is registered as AfterDur.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.AskForRxSubstitutionCopy", Type = typeof(WorkflowMessage) });
            // The AskForEditRx requests are staged differently. HighestPriorityAvailable is the
            // only BeforeClaim entry, ProductPackIsNotFavorite is None, and the generic and brand
            // variants further down are AfterDur.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.AskForEditRxBecauseHighestPriorityAvailable", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.AskForEditRxBecauseProductPackIsNotFavorite", Type = typeof(WorkflowMessage) });
            // Syringe, vaccination, Covid19 and emergency drug administration requests all map to
            // lower-case "mustManage" notification identifiers with NotificationStep.None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageSyringeRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageVaccinationRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageCovid19Request", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.MustManageEmergencyDrugAdministrationRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.AskForEditRxBecauseGenericProductWasSelected", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.AskForEditRxBecauseBrandProductWasSelected", Type = typeof(WorkflowMessage) });
            // Naloxone training codes and antiviral criteria pair with notification identifiers of
            // the same name, both None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.ManageNaloxoneTrainingCodes", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.ManageAntiviralsCriteria", Type = typeof(WorkflowMessage) });
            // These two requests carry the whole PrescriptionServiceDataContract. This differs
            // from the question messages around them.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.CheckDurRequest", Type = typeof(PrescriptionServiceDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.EvaluatePriceCodeRequest", Type = typeof(PrescriptionServiceDataContract) });
            // The price code is exchanged as a plain string rather than a contract or message.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.PutPriceCodeRequest", Type = typeof(string) });
            // Its notification LimitedUseProduct is registered with NotificationStep.None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.LimitedUseProduct", Type = typeof(WorkflowMessage) });
            // The two Ramq special-consideration questions are WorkflowMessage requests. Their
            // notification identifiers are both None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.RamqAskForSpecialConsiderationRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.RamqAskForMethadoneSpecialConsiderationRequest", Type = typeof(WorkflowMessage) });
            // Adding a special consideration uses a dedicated
            // AddSpecialConsiderationRequestDataContract as its payload.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".AddSpecialConsideration", Type = typeof(AddSpecialConsiderationRequestDataContract) });
            // Stop-date, disabled product or pack, imported product and fractionated product
            // checks are message requests. Only ValidateImportedProductModified is AfterDur among
            // their notifications; the others are None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.ConfirmStopDateReachedPrescription", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.ProductOrPackDisabledValidation", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.ValidateImportedProductModified", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.ValidateFractionatedIndivisibleProduct", Type = typeof(WorkflowMessage) });
            // Its notification DisDerivedFrom is AfterDur, while the DisDerivedFrom renewal-limit
            // errors are None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".CreatePrescription.WorkflowMessage.DisDerivedFromRequest", Type = typeof(WorkflowMessage) });
            // This key is a full literal that does not use ScreenNameKeys.Prescription, so it must
            // be matched exactly as written. Its notification DisPrescriptionPickup is AfterDur.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Pharmacy.Workflow.DIS.Activities.CreatePrescription.PrescriptionPickup", Type = typeof(WorkflowMessage) });
            // Three printing requests use a bare "Dis." prefix instead of the prescription screen
            // key.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Dis.PrintDispenseInformation", Type = typeof(PrintingQueueDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Dis.PrintPaperPrescription", Type = typeof(PrintingQueueDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Dis.PrintReferenceReport", Type = typeof(PrintingQueueDataContract) });
            // The four UpdatePrescription reason requests match the DisDispenseReversalReason,
            // DisReleaseReason, DisRevokeReason and DisStopReason notifications. All four are
            // AfterDur.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".UpdatePrescription.WorkflowMessage.DispenseReversalReason", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".UpdatePrescription.WorkflowMessage.ReleaseReason", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".UpdatePrescription.WorkflowMessage.RevokeReason", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".UpdatePrescription.WorkflowMessage.StopReason", Type = typeof(WorkflowMessage) });
            // Its notification NmsAskOtherType is None; the validation-error request after it has
            // no matching identifier in AddNotificationSteps.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.NmsAskOtherTypeRequest", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.NmsAskOtherTypeValidationError", Type = typeof(WorkflowMessage) });
            // These use an upper-case "DIS." prefix, while the print requests above use "Dis.".
            // Since names are the keys, each spelling is kept as written. DisDurRequest and
            // DisIssueManagement are both AfterDur.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "DIS.Prescription.DurRequest", Type = typeof(PrescriptionServiceDataContract) });
            // The type is written fully qualified because its namespace is not among the using
            // directives.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "DIS.Prescription.DisAddIssueManagementRequest", Type = typeof(Pharmacy.DataContract.DIS.DisIssueManagementRequest) });
            // Typed WorkflowManageNotificationRequest rather than WorkflowMessage. Its
            // NmsCommunication notification is None, while NmsCommunicationRefused, registered
            // next, is AfterDur.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "CommunicationNotificationRequest", Type = typeof(WorkflowManageNotificationRequest) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "NmsCommunicationRefusedRequest", Type = typeof(WorkflowMessage) });
            // Its notification InsufficientProductQuantityOnHand is None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".WorkflowMessage.InsufficientProductQuantityOnHand", Type = typeof(WorkflowMessage) });

            // Pairs with the AskTotalPrice notification, which is the only identifier registered
            // as BeforeDur.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ScreenNameKeys.Prescription + ".AskTotalPriceRequest", Type = typeof(WorkflowManageNotificationRequest) });
            // The name has no prefix. Its notification WaiveAndDiscount is None.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "WaiveAndDiscountNotificationRequest", Type = typeof(WorkflowMessage) });
            // Called last, after all parameters and requests are in place.
            AddNotificationSteps();
        }

        /// <summary>
        /// Add the notifications in NotificationStepCollection
        /// </summary>
        private void AddNotificationSteps()
        {
            // Each call pairs one NotificationIdentifier with one NotificationStep. Most entries
            // use None; only a minority are given a stage.
            NotificationStepCollection.Add(NotificationIdentifier.NmsCommunication, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.NmsAskOtherType, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorDerecognized, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorRxClosed, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AskProductSticker, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AskForCodeOpo, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageCphaCodeEuFees, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AskForCodeTet, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageAccomodationFees, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageEarlyRefillFees, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageSameDayRefillFees, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageSyringe, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageVaccination, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageCovid19, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.mustManageEmergencyDrugAdministration, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ManageEmergencyTransportCodes, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ManageNaloxoneTrainingCodes, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ManageAntiviralsCriteria, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AskGenericProduct, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AskGenericFavor, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorProductNotAvailable, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AskBrandProduct, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.LimitedUseProduct, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorNoEffectiveRx, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.RamqAskForSpecialConsiderationRequest, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.RamqAskForMethadoneSpecialConsiderationRequest, NotificationStep.None);
            //X09523 créer un identifiant pour les attentes pharmaciens
            NotificationStepCollection.Add(NotificationIdentifier.DrugTherapyWaitingForPharmacist, NotificationStep.None);
            // Special-consideration errors and the following confirmation and product checks all
            // stay at None.
            NotificationStepCollection.Add(NotificationIdentifier.ErrorSpecialConsiderationAlreadyCreated, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorSpecialConsideration, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.CodeTeaRequired, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.InHospitalPatientOptionPrint, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ConfirmStopDateReachedPrescription, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ConfirmFormat, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorNotABrandProduct, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorNotAGenericProduct, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ProductOrPackDisabledValidation, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorProductIsMonograph, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorProductIsPrivateImport, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ValidateFractionatedIndivisibleProduct, NotificationStep.None);
            // The five DisDerivedFrom renewal-limit errors are None, unlike DisDerivedFrom itself,
            // which is AfterDur further down.
            NotificationStepCollection.Add(NotificationIdentifier.DisDerivedFromMaximumNumberOfRenewalsReached, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DisDerivedFromMaximumNumberOfRenewalsPerDayReached, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DisDerivedFromTooManyRenewalsRequested, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DisDerivedFromTooManyExtemporaneousPrepRenewalsRequested, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DisDerivedFromTooManyNonExtemporaneousPrepRenewalsRequested, NotificationStep.None);
            // The drug-therapy validation entries are all None.
            NotificationStepCollection.Add(NotificationIdentifier.GenericsDrugTherapy, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DrugtherapyAlreadyApplied, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DrugtherapyMandatoryFieldRequired, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DrugTherapyLocationRequired, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.DrugtherapyMaximumQuantityExceeded, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorDurRefused, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.WarningFlagNotApplicableOnCanadianProducts, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.WarningDrugTherapyListItemNotAllowed, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.InsufficientProductQuantityOnHand, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorBrandProductSelectedInsteadOfPreferedOne, NotificationStep.None);
            // This is the only BeforeDur entry in the method.
            NotificationStepCollection.Add(NotificationIdentifier.AskTotalPrice, NotificationStep.BeforeDur);
            // AfterDur entries start here: the OorN code question and the five Ramq code variants,
            // followed by the Rx substitution copy.
            NotificationStepCollection.Add(NotificationIdentifier.AskForCodeOorN, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.RamqAskForCodeOorN, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.RamqAskForCodeOor6, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.RamqAskForCodeOorNor6, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.RamqAskForCodePorN, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.RamqAskForCodePorOor6, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.AskForRxSubstitutionCopy, NotificationStep.AfterDur);
            // ProductPackIsNotFavorite stays None even though its sibling AskForEditRx entries are
            // staged.
            NotificationStepCollection.Add(NotificationIdentifier.AskForEditRxBecauseProductPackIsNotFavorite, NotificationStep.None);
            // This is the only BeforeClaim entry in the method.
            NotificationStepCollection.Add(NotificationIdentifier.AskForEditRxBecauseHighestPriorityAvailable, NotificationStep.BeforeClaim);
            // This AfterDur block runs through the Dis reason, issue-management and Dur entries.
            NotificationStepCollection.Add(NotificationIdentifier.AskForEditRxBecauseGenericProductWasSelected, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.AskForEditRxBecauseBrandProductWasSelected, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.ValidateImportedProductModified, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisDerivedFrom, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisPrescriptionPickup, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisDispenseReversalReason, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisReleaseReason, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisRevokeReason, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisStopReason, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisIssueManagement, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisDurRequest, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.DisDurRefused, NotificationStep.AfterDur);
            // These two are the only AfterClaim entries. The other print questions, for narcotics
            // and signed Rx, are registered later as None.
            NotificationStepCollection.Add(NotificationIdentifier.PrintTransferInQuestion, NotificationStep.AfterClaim);
            NotificationStepCollection.Add(NotificationIdentifier.PrintVerbalRxQuestion, NotificationStep.AfterClaim);
            // From here on, entries return to None except NmsCommunicationRefused.
            NotificationStepCollection.Add(NotificationIdentifier.ErrorProductIsNotInPriceListWithAFavoriteMode, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorAtLeastOneMandatoryItemMissing, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.HandledAndStructuredCornersAreMandatory, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ValidateIntegerValueForSteripowderRadiation, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorSendDate, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.WarningOutsideSupportedRangeForSteripowderRadiation, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.TreatWithCaptorLeftOrRight, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ASetOfProductIsNotAllowed, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ManageCodeRefillDecomptePeriodic, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorPreferredManufacturerIsNotFound, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ConfirmationStopModifyingPrepack, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ConfirmationStopModifyingPrepackAndReplacePrepackByNew, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ErrorPackOrProductNotAvailable, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AlertSendOrdonnancierBoutonForSCELibrary2, NotificationStep.None);
            // The three Log-prefixed identifiers are registered with NotificationStep.None like
            // ordinary messages.
            NotificationStepCollection.Add(NotificationIdentifier.LogWarningDurInProRxMclRefused, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.LogNoDestinationPrinter, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.LogCheckDestinationPrinterManagerSetting, NotificationStep.None);
            // The narcotics print question is None, unlike the transfer-in and verbal Rx print
            // questions.
            NotificationStepCollection.Add(NotificationIdentifier.PrintNarcoticsRxQuestion, NotificationStep.None);
            // This is AfterDur while NmsCommunication, registered at the top, is None.
            NotificationStepCollection.Add(NotificationIdentifier.NmsCommunicationRefused, NotificationStep.AfterDur);
            NotificationStepCollection.Add(NotificationIdentifier.PrintSignedRxQuestion, NotificationStep.None);
            // The last four identifiers match the WaiveAndDiscountNotificationRequest name and the
            // ProductChangedValidationRequest, AddToWorkOrderRequest and
            // AskPreparationAdjustmentRequest constants. All four are None.
            NotificationStepCollection.Add(NotificationIdentifier.WaiveAndDiscount, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.ProductChangedValidation, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AddToWorkOrder, NotificationStep.None);
            NotificationStepCollection.Add(NotificationIdentifier.AskPreparationAdjustment, NotificationStep.None);

        }
    }
}

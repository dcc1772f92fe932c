/*
 * Refreshes the ribbon menu's captions when the display language changes. The OnLanguageChange
 * override raises a property-changed notification for each menu caption and command header named
 * in it, menu by menu, so that anything bound to those properties reads them again. It then passes
 * the same culture to the CompositeViewModel base. The named properties are used without
 * qualification, so they are members of this class or its base. No state is changed here: the
 * method only issues notifications in a fixed sequence and ends with the base call.
 */
using Pharmacy.Presentation.Composite;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        /// <summary>
        /// Receives the newly selected culture. The culture is not read in this method; it is only
        /// forwarded to the base at the end. Each ribbon caption needs its own line below, because
        /// a property left off this list gets no notification from this method when the language
        /// switches. Each call names its property through a lambda, so renaming or removing a
        /// property without updating its line breaks the build instead of notifying a stale name.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Therapeutic advisor menu. The menu caption comes first, then the Rx command group
            // header and its items, then the patient command group header and its items. The two
            // WithEhr headers at the end are listed after both groups but still belong to this
            // menu.
            RaisePropertyChanged(() => TherapeuticAdvisorMenuText);
            RaisePropertyChanged(() => TherapeuticAdvisorRxCommandGroupHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorAnalyzeRxHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorProductMonographHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorCounsellingSheetHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorPrintCounsellingSheetHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorPatientCommandGroupHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorAnalyzePatientHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorProfileSimulatorHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorAnalyzeRxWithEhrHeader);
            RaisePropertyChanged(() => TherapeuticAdvisorAnalyzePatientWithEhrHeader);
            // Print menu, the longest single block. It runs through the patient, receipts,
            // pharmacist and third-party command groups, each group header followed by the item
            // headers listed under it.
            RaisePropertyChanged(() => PrintMenuText);
            RaisePropertyChanged(() => PrintPatientCommandGroupHeader);
            RaisePropertyChanged(() => PrintLabelHeader);
            RaisePropertyChanged(() => PrintPatientLabelHeader);
            RaisePropertyChanged(() => PrintPrescriptionListHeader);
            RaisePropertyChanged(() => PrintMedicationCardHeader);
            RaisePropertyChanged(() => PrintCompliancePackHeader);
            // This header is a separate property from PrintCompliancePackHeader just above, so it
            // needs its own notification even though both print a compliance pack. The preparation
            // pair further down works the same way.
            RaisePropertyChanged(() => PrintCompliancePackFromPatientCompliancePackTabHeader);
            RaisePropertyChanged(() => PrintScheduleListHeader);
            RaisePropertyChanged(() => PrintCompoundBreakdownHeader);
            RaisePropertyChanged(() => PrintDeliveryFormHeader);
            RaisePropertyChanged(() => PrintReceiptsCommandGroupHeader);
            RaisePropertyChanged(() => PrintReceiptsHeader);
            RaisePropertyChanged(() => PrintIncomeTaxReceiptHeader);
            RaisePropertyChanged(() => PrintReceiptAdvancedOptionHeader);
            RaisePropertyChanged(() => PrintReceiptPrintPreviewHeader);
            RaisePropertyChanged(() => PrintPharmacistCommandGroupHeader);
            RaisePropertyChanged(() => PrintFilingCardHeader);
            RaisePropertyChanged(() => PrintFilingCardNarcoticHeader);
            RaisePropertyChanged(() => PrintFilingCardTransferHeader);
            RaisePropertyChanged(() => PrintFilingCardVerbalHeader);
            RaisePropertyChanged(() => PrintFilingCardSignedHeader);
            RaisePropertyChanged(() => PrintFilingCardPharmaceuticalAssessmentOTCHeader);
            RaisePropertyChanged(() => PrintCompliancePackPreparationHeader);
            RaisePropertyChanged(() => PrintCompliancePackPreparationFromPatientCompliancePackTabHeader);
            RaisePropertyChanged(() => PrintCompoundPreparationSheetHeader);
            // Third-party command group. Every line from here through PrintCustomLabelHeader
            // follows this group header before the professional services print menu begins, and
            // each is refreshed individually.
            RaisePropertyChanged(() => PrintThirdPartyCommandGroupHeader);
            RaisePropertyChanged(() => PrintAuthorizationCodeRequestHeader);
            RaisePropertyChanged(() => PrintAuthorizationCodeRequestForSpecificProductHeader);
            RaisePropertyChanged(() => PrintMedicationAdministrationRecordHeader);
            RaisePropertyChanged(() => PrintPillboxJustificationHeader);
            RaisePropertyChanged(() => PrintChronicServiceJustificationHeader);
            RaisePropertyChanged(() => PrintRefillAuthorizationHeader);
            RaisePropertyChanged(() => PrintTransferOutHeader);
            RaisePropertyChanged(() => PrintPatientAdvicesHeader);
            RaisePropertyChanged(() => PrintLabResultsHeader);
            RaisePropertyChanged(() => PrintCarePlanHeader);
            RaisePropertyChanged(() => PrintVaccinationFormHeader);
            RaisePropertyChanged(() => PrintProfessionalCommunicationHeader);
            RaisePropertyChanged(() => PrintPatientFileNotesHeader);
            RaisePropertyChanged(() => PrintCustomLabelHeader);
            // Print menu variant for professional services. Its receipt headers mirror the names
            // of the receipt group in the print menu above, but they are distinct properties, so
            // refreshing one set does not refresh the other.
            RaisePropertyChanged(() => PrintProfessionalServicesMenuText);
            RaisePropertyChanged(() => PrintProfessionalServicesReceiptsCommandGroupHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesReceiptsHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesIncomeTaxReceiptHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesReceiptAdvancedOptionHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesReceiptPrintPreviewHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesThirdPartyCommandGroupHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesDocumentsHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesPatientFileNotesHeader);
            RaisePropertyChanged(() => PrintProfessionalServicesCustomLabelHeader);
            // Patient menu: the file command group (create, copy, merge, unmerge, delete), then
            // the add command group, whose item headers follow its group header in the order
            // listed.
            RaisePropertyChanged(() => PatientMenuText);
            RaisePropertyChanged(() => PatientFileCommandGroupHeader);
            RaisePropertyChanged(() => PatientCreateHeader);
            RaisePropertyChanged(() => PatientCopyHeader);
            RaisePropertyChanged(() => PatientMergeHeader);
            RaisePropertyChanged(() => PatientUnmergeHeader);
            RaisePropertyChanged(() => PatientDeleteHeader);
            RaisePropertyChanged(() => PatientAddCommandGroupHeader);
            RaisePropertyChanged(() => PatientAddCoverageHeader);
            RaisePropertyChanged(() => PatientAddAllergyHeader);
            RaisePropertyChanged(() => PatientAddMedicalConditionHeader);
            RaisePropertyChanged(() => PatientAddConsentHeader);            
            RaisePropertyChanged(() => PatientAddPictureHeader);
            RaisePropertyChanged(() => PatientAddCustomizedOptionsHeader);
            RaisePropertyChanged(() => PatientAddPillboxJustificationHeader);
            RaisePropertyChanged(() => PatientAddChronicServiceJustificationHeader);
            RaisePropertyChanged(() => PatientAddGroupHeader);
            RaisePropertyChanged(() => PatientAddPreAuthorizedRefillsHeader);
            // Rx menu. It covers the create, refill, management, Ehr and patient portal command
            // groups, followed by a few standalone Rx headers. Each group header is raised just
            // before the headers of its items.
            RaisePropertyChanged(() => RxMenuText);
            RaisePropertyChanged(() => RxCreateCommandGroupHeader);
            RaisePropertyChanged(() => RxCreateWrittenHeader);
            RaisePropertyChanged(() => RxCreateDeferredWrittenHeader);
            RaisePropertyChanged(() => RxCreateVerbalHeader);
            RaisePropertyChanged(() => RxCreateDeferredVerbalHeader);
            RaisePropertyChanged(() => RxCreateOtcHeader);
            RaisePropertyChanged(() => RxCreateReferenceHeader);
            RaisePropertyChanged(() => RxCopyHeader);
            RaisePropertyChanged(() => RxCopyAsDeferredHeader);
            RaisePropertyChanged(() => RxImportFromLinkedPharmaciesHeader);
            RaisePropertyChanged(() => RxRefillCommandGroupHeader);
            RaisePropertyChanged(() => RxRefillHeader);
            RaisePropertyChanged(() => RxRefillWithChangesHeader);
            RaisePropertyChanged(() => RxManagementCommandGroupHeader);
            RaisePropertyChanged(() => RxAddInterventionAuthorizationCodeHeader);
            RaisePropertyChanged(() => RxAddAuthorizationCodeHeader);
            // Three resend-claim captions sit side by side: plain, WithOldRamqNumber and Nihb.
            // Each is its own property, so adding another resend variant means adding another line
            // here.
            RaisePropertyChanged(() => RxResendClaimHeader);
            RaisePropertyChanged(() => RxResendClaimWithOldRamqNumberHeader);
            RaisePropertyChanged(() => RxResendClaimNihbHeader);
            RaisePropertyChanged(() => RxDispenseInSpecializedPackagingHeader);
            RaisePropertyChanged(() => RxResendToPillCounterHeader);
            RaisePropertyChanged(() => RxStopHeader);
            RaisePropertyChanged(() => RxReactivateStoppedHeader);
            RaisePropertyChanged(() => RxManageInBatchHeader);
            RaisePropertyChanged(() => RxDeleteHeader);
            RaisePropertyChanged(() => RxDeleteDispenseHeader);
            RaisePropertyChanged(() => RxBalanceOwingHeader);
            RaisePropertyChanged(() => RxSignedOffHeader);
            // Ehr command group within the Rx menu; its five item headers follow immediately.
            RaisePropertyChanged(() => RxEhrCommandGroupHeader);
            RaisePropertyChanged(() => RxEhrImportLocallyHeader);
            RaisePropertyChanged(() => RxEhrRefuseToDispenseHeader);
            RaisePropertyChanged(() => RxEhrSubmitDispenseHeader);
            RaisePropertyChanged(() => RxEhrPrescribeHeader);
            RaisePropertyChanged(() => RxEhrAdaptRenewHeader);
            // PatientPortalCommandGroupHeader carries no Rx prefix but sits in the Rx block, with
            // its RxPatientPortal item headers right after it. The three lines after those items
            // (move, send to account, manage provider) close the Rx block.
            RaisePropertyChanged(() => PatientPortalCommandGroupHeader);
            RaisePropertyChanged(() => RxPatientPortalAcceptRequestHeader);
            RaisePropertyChanged(() => RxPatientPortalAcceptRequestWithoutRefillHeader);
            RaisePropertyChanged(() => RxPatientPortalDeclineRequestHeader);
            RaisePropertyChanged(() => RxPatientPortalSendReadyToPickupHeader);
            RaisePropertyChanged(() => RxMoveHeader);
            RaisePropertyChanged(() => RxSendDispenseToAccountHeader);
            RaisePropertyChanged(() => RxManageProviderHeader);
            // Professional services menu. ClinicalServiceCommandGroupHeader and
            // AdministrativeServiceCommandGroupHeader have no ProfessionalServices prefix, yet
            // each opens a group within this block, and the prefixed headers after each belong to
            // that group.
            RaisePropertyChanged(() => ProfessionalServicesMenuText);
            RaisePropertyChanged(() => ClinicalServiceCommandGroupHeader);
            RaisePropertyChanged(() => ProfessionalServicesAddClinicalServiceHeader);
            RaisePropertyChanged(() => ProfessionalServicesAddClinicalServiceRxConsultActionTempHeader);
            RaisePropertyChanged(() => ProfessionalServicesApplyPriceHeader);
            RaisePropertyChanged(() => ProfessionalServicesModifyHeader);
            RaisePropertyChanged(() => ProfessionalServicesAddInterventionAuthorizationCodeHeader);
            RaisePropertyChanged(() => ProfessionalServicesResendClaimHeader);
            RaisePropertyChanged(() => ProfessionalServicesResendClaimWithOldRamqNumberHeader);
            RaisePropertyChanged(() => ProfessionalServicesResendClaimNihbHeader);
            // Administrative service group. Every header from here down to PatientSupportProgram
            // is refreshed under it before the transfer menu starts.
            RaisePropertyChanged(() => AdministrativeServiceCommandGroupHeader);
            RaisePropertyChanged(() => ProfessionalServicesPharmacologicalProfileTransmissionHeader);
            RaisePropertyChanged(() => ProfessionalServicesVaccineAdministrationHeader);
            RaisePropertyChanged(() => ProfessionalServicesEmergencyTransportationHeader);
            RaisePropertyChanged(() => ProfessionalServicesPackagingFeeHeader);
            RaisePropertyChanged(() => ProfessionalServicesDeleteHeader);
            RaisePropertyChanged(() => ProfessionalServicesAdministrationTrainingHeader);
            RaisePropertyChanged(() => ProfessionalServicesAdministrationDrugTeachingHeader);
            RaisePropertyChanged(() => ProfessionalServicesDeprescribingHeader);
            RaisePropertyChanged(() => ProfessionalServicesPalliativeCareClientSupportHeader);
            RaisePropertyChanged(() => ProfessionalServicesClientSupportAfterHospitalizationHeader);
            RaisePropertyChanged(() => ProfessionalServicesEmergencyDrugAdministrationHeader);
            RaisePropertyChanged(() => ProfessionalServicesPharmaceuticalAssessmentOTCHeader);
            RaisePropertyChanged(() => ProfessionalServicesOnCallServiceHeader);
            RaisePropertyChanged(() => ProfessionalServicesClinicalServiceClaimOnlyHeader);
            RaisePropertyChanged(() => ProfessionalServicesWaiverFeeForLateRegistrationHeader);
            RaisePropertyChanged(() => ProfessionalServicesPatientSupportProgramHeader);
            // Transfer menu: an add command group with one outgoing and two incoming headers, then
            // a delete command group with one header per direction.
            RaisePropertyChanged(() => TransferMenuText);
            RaisePropertyChanged(() => TransferAddCommandGroupHeader);
            RaisePropertyChanged(() => TransferOutHeader);
            RaisePropertyChanged(() => TransferInCreateNewRxHeader);
            RaisePropertyChanged(() => TransferInAddToExistingRxHeader);
            RaisePropertyChanged(() => TransferDeleteCommandGroupHeader);
            RaisePropertyChanged(() => TransferDeleteTransferInHeader);
            RaisePropertyChanged(() => TransferDeleteTransferOutHeader);
            // Others menu, the largest block. OthersAgendaCommandGroupHeader is raised right after
            // the attach group header, before the attach item headers. Listeners receive
            // notifications in the order of these calls, but each call is independent, so
            // regrouping the lines only changes that order.
            RaisePropertyChanged(() => OthersMenuText);
            RaisePropertyChanged(() => OthersAttachCommandGroupHeader);
            RaisePropertyChanged(() => OthersAgendaCommandGroupHeader);
            RaisePropertyChanged(() => OthersAttachImagesPatientHeader);
            RaisePropertyChanged(() => OthersAttachImagesRxHeader);
            RaisePropertyChanged(() => OthersAttachImagesClinicalServiceHeader);
            RaisePropertyChanged(() => OthersAttachImagesCarePlanNoteHeader);
            RaisePropertyChanged(() => OthersAttachNotesPatientHeader);
            RaisePropertyChanged(() => OthersAttachNotesRxHeader);
            RaisePropertyChanged(() => OthersAttachNotesProfessionalServiceHeader);
            // Appointment and virtual-visit captions alternate here for each context: patient, Rx,
            // clinical service and care plan note. Each pair is two properties and two
            // notifications.
            RaisePropertyChanged(() => OthersCreateAppointmentPatientHeader);
            RaisePropertyChanged(() => OthersCreateVirtualVisitPatientHeader);
            RaisePropertyChanged(() => OthersCreateAppointmentRxHeader);
            RaisePropertyChanged(() => OthersCreateVirtualVisitRxHeader);
            RaisePropertyChanged(() => OthersCreateAppointmentClinicalServiceHeader);
            RaisePropertyChanged(() => OthersCreateVirtualVisitClinicalServiceHeader);
            RaisePropertyChanged(() => OthersCreateAppointmentCarePlanNoteHeader);
            RaisePropertyChanged(() => OthersCreateVirtualVisitCarePlanNoteHeader);
            RaisePropertyChanged(() => OthersCreateAppointmentHeader);
            // The TimeSlots headers carry no Others prefix but are raised inside this block,
            // between the generic appointment and virtual-visit headers.
            RaisePropertyChanged(() => TimeSlotsCreateTimeSlotsHeader);
            RaisePropertyChanged(() => TimeSlotsDeleteTimeSlotsHeader);
            RaisePropertyChanged(() => OthersCreateVirtualVisitHeader);            
            RaisePropertyChanged(() => OthersDeleteAppointmentHeader);
            // Incident, task item, lab test, vaccination, care plan note, notification and work
            // order groups follow in turn. Each group header comes before its own item headers.
            RaisePropertyChanged(() => OthersIncidentCommandGroupHeader);
            RaisePropertyChanged(() => OthersIncidentCreateHeader);
            RaisePropertyChanged(() => OthersIncidentRxCreateHeader);
            RaisePropertyChanged(() => OthersTaskItemCommandGroupHeader);
            RaisePropertyChanged(() => OthersCreateTaskItemHeader);
            RaisePropertyChanged(() => OthersCreateTaskItemCarePlanNoteHeader);
            RaisePropertyChanged(() => OthersCreateTaskItemRxHeader);
            RaisePropertyChanged(() => OthersLabTestCommandGroupHeader);
            RaisePropertyChanged(() => OthersLabTestCreateHeader);
            RaisePropertyChanged(() => OthersLabTestRxCreateHeader);
            RaisePropertyChanged(() => OthersLabTestClinicalServiceCreateHeader);
            RaisePropertyChanged(() => OthersDsqLabResultsHeader);
            RaisePropertyChanged(() => OthersManagePatientLabReferenceRangesHeader);
            RaisePropertyChanged(() => OthersManageLabTestHeader);
            RaisePropertyChanged(() => OthersVaccinationCommandGroupHeader);
            RaisePropertyChanged(() => OthersVaccineAddHeader);
            RaisePropertyChanged(() => OthersCarePlanNoteCommandGroupHeader);
            RaisePropertyChanged(() => OthersCarePlanCreateHeader);
            RaisePropertyChanged(() => OthersCarePlanNoteCreateHeader);
            RaisePropertyChanged(() => OthersCarePlanNoteDeleteHeader);
            RaisePropertyChanged(() => OthersCarePlanManageHeader);
            RaisePropertyChanged(() => OthersNotificationCommandGroupHeader);
            RaisePropertyChanged(() => OthersNotificationSendHeader);
            RaisePropertyChanged(() => OthersWorkOrderCommandGroupHeader);
            RaisePropertyChanged(() => OthersWorkOrderCreateHeader);
            // Messages menu. Several captions come in pairs, with a plain form and an
            // InPatientFile form, such as remove patient link, delete and apply action on fax.
            // Each pair needs two notifications.
            RaisePropertyChanged(() => MessagesMenuText);
            RaisePropertyChanged(() => MessagesFaxCommandGroupHeader);
            RaisePropertyChanged(() => MessagesContactsHeader);
            RaisePropertyChanged(() => MessagesNewFaxHeader);
            RaisePropertyChanged(() => MessagesAttachPatientHeader);
            RaisePropertyChanged(() => MessagesRemovePatientLinkHeader);
            RaisePropertyChanged(() => MessagesRemovePatientLinkInPatientFileHeader);
            RaisePropertyChanged(() => MessagesDeleteHeader);
            RaisePropertyChanged(() => MessagesDeleteInPatientFileHeader);
            RaisePropertyChanged(() => MessagesEditHeader);            
            RaisePropertyChanged(() => MessagesApplyActionOnFaxHeader);
            RaisePropertyChanged(() => MessagesApplyActionOnFaxInPatientFileHeader);

            // The base handling runs only after every header above has been announced, so anything
            // the base does for the language change happens after this class's captions have been
            // refreshed. Moving this call earlier would reverse that order.
            base.OnLanguageChange(culture);
        }
    }
}

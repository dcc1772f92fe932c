/*
 * Declares the create-prescription workflow. The constructor registers four things: its
 * milestones, the named data requests it can raise with the payload type of each, its client and
 * server parameters, and the tags it exposes. The string constants are the keys for those
 * registrations and for parameter values, so code that uses the constants stays keyed to the same
 * strings the constructor registers. GetParameters is the caller-side counterpart: it packs
 * start-up values into a name/value list keyed by the same constants, plus a few literal
 * compatibility entries. Changing a constant's value moves both sides at once, but a key written
 * as a literal must be kept in step by hand.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Holds no state besides constants, and makes every request, parameter, milestone and tag
    /// registration in its constructor.
    /// </summary>
    public class CreatePrescriptionWorkflowDefinition : PrescriptionServiceWorkflowDefinitionBase
    {
        public override WorkflowType Type { get { return WorkflowType.CreatePrescription; } }
        /// <summary>
        /// Names the working copy of the prescription service data. The constructor registers it
        /// with WorkingWorkflowDataContract&lt;PrescriptionServiceDataContract&gt; as its payload
        /// rather than a WorkflowMessage.
        /// </summary>
        public const string PrescriptionServiceDataContractRequest = "Prescription.CreatePrescription.PrescriptionServiceDataContract";
        /// <summary>
        /// Each request constant's value is the exact string under which the constructor registers
        /// that request. The value, not the constant's identifier, is the key, so spellings such as
        /// TransfertRequiredRequest must be used as written.
        /// </summary>
        public const string TransfertRequiredRequest = "Prescription.CreatePrescription.WorkflowMessage.TransfertRequiredRequest";
        public const string CreateConfirmationRequest = "Prescription.CreatePrescription.WorkflowMessage.CreateConfirmationRequest";
        public const string TransferNotValidRequest = "Prescription.CreatePrescription.WorkflowMessage.TransferNotValidRequest";
        public const string StopPrescriptionRequest = "Prescription.CreatePrescription.WorkflowMessage.StopPrescriptionRequest";
        public const string IncludeNewPrescriptionSynchronizationProgramRequest = "Prescription.CreatePrescription.WorkflowMessage.IncludeNewPrescriptionSynchronizationProgramRequest";
        public const string IncludeNewPrescriptionSynchronizationProgramsRequest = "Prescription.CreatePrescription.WorkflowMessage.IncludeNewPrescriptionSynchronizationProgramsRequest";
        public const string NewPrescriptionNotIncludeSynchronizationProgramRequest = "Prescription.CreatePrescription.WorkflowMessage.NewPrescriptionNotIncludeSynchronizationProgramRequest";
        public const string RxNotStoppableRequest = "Prescription.CreatePrescription.WorkflowMessage.RxNotStoppableRequest";
        /// <summary>
        /// The value drops the usual Request suffix, and the constructor types this request with
        /// AskToCopyNotesResponseDataContract rather than WorkflowMessage.
        /// </summary>
        public const string AskToCopyNotesRequest = "Prescription.CreatePrescription.WorkflowMessage.AskToCopyNotes";
        public const string AskToSendToAccount = "Prescription.CreatePrescription.WorkflowMessage.AskToSendToAccount";
        public const string PromptCreateHealthProfessionalRequest = "Prescription.CreatePrescription.PromptCreateHealthProfessionalRequest";
        public const string PromptMoreThanOnePackSize = "Prescription.CreatePrescription.PromptMoreThanOnePackSize";
        public const string FillHealthProfessionalRequest = "Prescription.CreatePrescription.FillHealthProfessionalRequest";
        /// <summary>
        /// The value uses the Prescription.WorkflowMessage prefix without CreatePrescription, as
        /// AskForNewPrescriptionFromDocument does. Aligning it with its neighbours would change the
        /// registered key.
        /// </summary>
        public const string AskForIncludeInCompliancePackPrescriptionRequest = "Prescription.WorkflowMessage.AskForIncludeInCompliancePackPrescriptionRequest";
        /// <summary>
        /// Bare value with no namespace prefix, unlike every other request key here.
        /// </summary>
        public const string AskExternallyPreparedRequest = "AskExternallyPreparedRequest";
        public const string CopyRxNotesRequest = "Prescription.CreatePrescription.WorkflowMessage.CopyRxNotesRequest";
        public const string MustRevertTransferOutInLinkedPharmacyRequest = "Prescription.CreatePrescription.WorkflowMessage.MustRevertTransferOutInLinkedPharmacyRequest";
        public const string AskToCreateDeviceRxNotificationRequest = "Prescription.CreatePrescription.WorkflowMessage.AskToCreateDeviceRxNotificationRequest";
        public const string CreateVaccinePrescriptionRequest = "Prescription.CreatePrescription.WorkflowMessage.CreateVaccinePrescriptionRequest";
        public const string AskForNewPrescriptionFromDocument = "Prescription.WorkflowMessage.AskForNewPrescriptionFromDocument";
        public const string AskToCopySubstitutionCodeRequest = "Prescription.CreatePrescription.WorkflowMessage.AskToCopySubstitutionCodeRequest";
        public const string AskForBatchManagementStatusPrescriptionRequest = "Prescription.CreatePrescription.WorkflowMessage.AskForBatchManagementStatusPrescriptionRequest";
        public const string EmergencyDeviceRequest = "Prescription.CreatePrescription.WorkflowMessage.EmergencyDeviceRequest";
        public const string PrescriptionPackSizeLevelModifiedRequest = "Prescription.CreatePrescription.WorkflowMessage.PrescriptionPackSizeLevelModified";
        public const string SendStopRxAccessDeniedNotificationRequest = "Prescription.CreatePrescription.WorkflowMessage.SendStopRxAccessDeniedNotificationRequest";

        /// <summary>
        /// Name of the output value holding the created prescription. Unlike the parameter keys
        /// below, it is not added to any collection by this class.
        /// </summary>
        public const string CreatedPrescriptionOutParameter = "CreatedPrescription";

        /// <summary>
        /// Parameter keys serve as both the ParameterDefinition names registered in the constructor
        /// and the WorkflowParameter names produced by GetParameters. Sharing one constant keeps
        /// the two sides aligned.
        /// </summary>
        public const string CreatePrescriptionParameterPrescriptionCreationIdentifier = "PrescriptionCreationIdentifier";
        public const string CreatePrescriptionParameterPatientUniqueId = "PatientUniqueId";
        public const string CreatePrescriptionParameterPatientType = "PatientType";
        public const string CreatePrescriptionParameterIsDevice = "IsDevice";
        public const string CreatePrescriptionParameterIsPrescribe = "IsPrescribe";
        public const string CreatePrescriptionParameterIsTransferRequired = "IsTransferRequired";
        /// <summary>
        /// The constant is called IsDisImport but its value is IsDuplication. GetParameters stores
        /// its isDuplication argument under this key, so the stored name is IsDuplication.
        /// </summary>
        public const string CreatePrescriptionParameterIsDisImport  = "IsDuplication";
        public const string CreatePrescriptionParameterCopyPrescription = "CopyPrescription";
        public const string CreatePrescriptionParameterTransferContext = "TransferContext";
        public const string CreatePrescriptionParameterAdministrativeServiceType = "AdministrativeServiceType";
        public const string CreatePrescriptionParameterIsDisDuplicatedDataFilled = "IsDisDuplicatedDataFilled";
        public const string CreatePrescriptionParameterNote = "Note";
        public const string CreatePrescriptionParameterPrescriptionAttribute = "PrescriptionAttribute";
        public const string CreatePrescriptionParameterIsDeferred = "IsDeferred";
        public const string CreatePrescriptionParameterIsMovePrescription = "IsMovePrescription";
        public const string CreatePrescriptionParameterPatientPortalCreatePrescriptionDocumentStash = "PatientPortalCreatePrescriptionDocumentStash";
        public const string CreatePrescriptionParameterLinkedVaccineIdentifier = "LinkedVaccineIdentifier";
        public const string CreatePrescriptionOptionParameter = "CreatePrescriptionOption";
        public const string CreatePrescriptionParameterShowScannedImageTopMost = "ShowScannedImageTopMost";        

        /// <summary>
        /// Fills the milestone, request, parameter and tag collections in that order. Within each
        /// collection, the order of the Add calls is the only ordering this class defines.
        /// </summary>
        public CreatePrescriptionWorkflowDefinition()
        {
            // The first four milestones are flagged for manual state management. Only
            // SavingPrescription is left unflagged and declares Succeed as its supported state.
            // Names come from NotificationStep.ToString(), so renaming an enum member renames the
            // milestone.
            MilestoneCollection.Add(new ActivityDefinition() {Name = NotificationStep.ValidatingDispensaryContext.ToString(), ManageMileStoneStateManually = true});
            MilestoneCollection.Add(new ActivityDefinition() { Name = NotificationStep.ValidatingPrescribedDrugInput.ToString(), ManageMileStoneStateManually = true });
            MilestoneCollection.Add(new ActivityDefinition() { Name = NotificationStep.ValidatingPrescriptionInformation.ToString(), ManageMileStoneStateManually = true });
            MilestoneCollection.Add(new ActivityDefinition() { Name = NotificationStep.WaitingForClinicalOverride.ToString(), ManageMileStoneStateManually = true });
            MilestoneCollection.Add(new ActivityDefinition() { Name = NotificationStep.SavingPrescription.ToString(), ManageMileStoneStateManually = false, SupportedMilestone = MilestoneState.Succeed });

            // Each request pairs a name with its expected payload type. Most use WorkflowMessage.
            // The exceptions carry specific contracts: this one, the counselling sheet, the DIS
            // credentials, FillHealthProfessionalRequest, the DIS issue request,
            // AskToCopyNotesRequest and the external provider request.
            RequestCollection.Add(new WorkflowDataRequest() { Name = PrescriptionServiceDataContractRequest, Type = typeof(WorkingWorkflowDataContract<PrescriptionServiceDataContract>) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = TransfertRequiredRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = CreateConfirmationRequest, Type = typeof(WorkflowMessage) });
            // Registered by a literal rather than a constant, so anything raising it must use this
            // identical string.
            RequestCollection.Add(new WorkflowDataRequest() {Name = "Prescription.DisplayCounsellingSheetRequest", Type = typeof(MonographEventDataContract) });
            // SignOffNotificationRequest is not declared in this class, so as a simple name inside
            // the constructor it resolves to an inherited member whose value is set there.
            RequestCollection.Add(new WorkflowDataRequest() { Name = SignOffNotificationRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = TransferNotValidRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = StopPrescriptionRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = IncludeNewPrescriptionSynchronizationProgramRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = IncludeNewPrescriptionSynchronizationProgramsRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = NewPrescriptionNotIncludeSynchronizationProgramRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = RxNotStoppableRequest, Type = typeof(WorkflowMessage) });
            // Seven DIS certificate-credential requests, each answered with DisCredentialResponse.
            // The delete-prescription definition registers the same seven names.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForPrescriptionDetailsRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForContinuePrescriptionSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForContinueProfileSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForPatientMedicationSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForMedicationDispenseDetailRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = PromptCreateHealthProfessionalRequest, Type = typeof(WorkflowMessage) });            
            // Payload is DisValidateInformationDataContract, even though the neighbouring prompt
            // to create a health professional is a plain WorkflowMessage.
            RequestCollection.Add(new WorkflowDataRequest() { Name = FillHealthProfessionalRequest, Type = typeof(DisValidateInformationDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = AskForIncludeInCompliancePackPrescriptionRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = AskExternallyPreparedRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = CopyRxNotesRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "DIS.Prescription.DisAddIssueManagementRequest", Type = typeof(DisIssueManagementRequest) });
            // Typed with AskToCopyNotesResponseDataContract instead of WorkflowMessage.
            RequestCollection.Add(new WorkflowDataRequest() { Name = AskToCopyNotesRequest, Type = typeof(AskToCopyNotesResponseDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = MustRevertTransferOutInLinkedPharmacyRequest, Type = typeof(WorkflowMessage) });
            // Literal name whose payload is WorkflowManageNotificationRequest rather than a
            // message.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Prescription.ExternalProviderRequest", Type = typeof(WorkflowManageNotificationRequest) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = AskToCreateDeviceRxNotificationRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = CreateVaccinePrescriptionRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = AskForNewPrescriptionFromDocument, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = AskToCopySubstitutionCodeRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = AskForBatchManagementStatusPrescriptionRequest, Type = typeof(WorkflowMessage) });
			RequestCollection.Add(new WorkflowDataRequest() { Name = EmergencyDeviceRequest, Type = typeof(WorkflowMessage) });
            // AddToWorkOrderRequest, like SignOffNotificationRequest, is not declared in this
            // class and resolves to an inherited member.
            RequestCollection.Add(new WorkflowDataRequest() { Name = AddToWorkOrderRequest, Type = typeof(WorkflowMessage) });

            // Fourteen client parameter definitions, whose ValueType describes what GetParameters
            // places under each key. For example, PrescriptionCreationIdentifier must hold a Guid
            // and CopyPrescription a CopyPrescriptionDataContract.
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterPrescriptionCreationIdentifier, ValueType = typeof(Guid)});
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterIsDevice, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterIsTransferRequired, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterCopyPrescription, ValueType = typeof(CopyPrescriptionDataContract) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterTransferContext, ValueType = typeof(WorkflowTransferPrescriptionContextDataContract) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterIsDisImport, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterIsPrescribe, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition() {Name = CreatePrescriptionParameterAdministrativeServiceType, ValueType = typeof(AdministrativeServiceType)});
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterIsDisDuplicatedDataFilled, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterNote, ValueType = typeof(NoteDataContract) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterPrescriptionAttribute, ValueType = typeof(PrescriptionAttribute) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterIsDeferred, ValueType = typeof(bool) });
            // Declared as a non-nullable Guid. GetParameters turns a null linkedVaccineIdentifier
            // into Guid.Empty so the value still fits this type.
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterLinkedVaccineIdentifier, ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionOptionParameter, ValueType = typeof(WorkflowCreatePrescriptionOptionDataContract) });
            // PatientUniqueId and PatientType go into ServerParameterCollection instead, and
            // GetParameters builds no value for either.
            ServerParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterPatientUniqueId, ValueType = typeof(Guid) });
            ServerParameterCollection.Add(new ParameterDefinition() { Name = CreatePrescriptionParameterPatientType, ValueType = typeof(PersonType) });

            // Eight tags are exposed: the six shared with the delete-prescription definition, plus
            // the create-specific attribute and patient id tags. RxNumber is added first, which is
            // the position TagIndexPrescriptionRxNumber refers to.
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
            TagCollection.Add(WorkflowTagDefinition.ProductName);
            TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
            TagCollection.Add(WorkflowTagDefinition.MedicationForm);
            TagCollection.Add(WorkflowTagDefinition.TxNumber);
            TagCollection.Add(WorkflowTagDefinition.CreatePrescriptionAttribute);
            TagCollection.Add(WorkflowTagDefinition.CreatePrescriptionPatientUniqueId);
        }

        //WorkflowName indicates the name (class) of the WorkflowDesignerBaseDataContract to use
        public override string WorkflowName { get { return "PrescriptionCreatePrescriptionService"; } }

        /// <summary>
        /// Same priority value, 2, as the delete-prescription workflow.
        /// </summary>
        public override short WorkflowPriority { get { return 2; } }

        /// <summary>
        /// Index 0 lines up with WorkflowTagDefinition.RxNumber being the first tag added in the
        /// constructor. Inserting a tag before it would make this index point at a different tag.
        /// </summary>
        public const int TagIndexPrescriptionRxNumber = 0;

        /// <summary>
        /// Builds the start-up parameter list: one WorkflowParameter per argument plus two fixed
        /// entries, 17 in all. Keys reuse the constructor's constants, except
        /// PrescriptionIdentifier, PrescriptionRxNumber and PrescriptionTxNumber, which are
        /// literals with no matching ParameterDefinition here. Reference arguments go in as given,
        /// so a null note appears as a null value. Example: isDuplication true and
        /// linkedVaccineIdentifier null yield IsDuplication = true and LinkedVaccineIdentifier =
        /// Guid.Empty.
        /// </summary>
        public static List<WorkflowParameter> GetParameters(Guid prescriptionCreationIdentifier, bool isDevice, bool isTransferRequired, 
            bool isDuplication, bool isPrescribe, CopyPrescriptionDataContract copyPrescriptionData, WorkflowTransferPrescriptionContextDataContract transferContext,
            bool isDisDuplicatedDataFilled, AdministrativeServiceType administrativeServiceType, string prescriptionRxNumber, NoteDataContract note,
            PrescriptionAttribute prescriptionAttribute, bool isDeferred, Guid? linkedVaccineIdentifier, WorkflowCreatePrescriptionOptionDataContract createPrescriptionOption)
        {
            // PrescriptionIdentifier is always Guid.Empty and PrescriptionTxNumber always
            // string.Empty, whatever the arguments. Only the RxNumber of the three literal entries
            // comes from the caller.
            return new List<WorkflowParameter>
                       {
                           new WorkflowParameter
                               {Name = CreatePrescriptionParameterPrescriptionCreationIdentifier, Value = prescriptionCreationIdentifier},
                           new WorkflowParameter {Name = CreatePrescriptionParameterIsDevice, Value = isDevice},
                           new WorkflowParameter {Name = CreatePrescriptionParameterIsTransferRequired, Value = isTransferRequired},
                           new WorkflowParameter {Name = CreatePrescriptionParameterCopyPrescription, Value = copyPrescriptionData},
                           //Added to keep compatibility with CreatePrescriptionWorkflowDataContract
                           new WorkflowParameter {Name = "PrescriptionIdentifier", Value = Guid.Empty},
                           new WorkflowParameter {Name = "PrescriptionRxNumber", Value = prescriptionRxNumber},
                           new WorkflowParameter {Name = CreatePrescriptionParameterTransferContext, Value = transferContext},
                           new WorkflowParameter {Name = CreatePrescriptionParameterIsDisImport, Value = isDuplication},
                           new WorkflowParameter {Name = CreatePrescriptionParameterIsPrescribe, Value = isPrescribe},
                           new WorkflowParameter {Name = CreatePrescriptionParameterAdministrativeServiceType, Value = administrativeServiceType},
                           new WorkflowParameter {Name = CreatePrescriptionParameterIsDisDuplicatedDataFilled, Value = isDisDuplicatedDataFilled},
                           new WorkflowParameter {Name = CreatePrescriptionParameterNote, Value = note},
                           new WorkflowParameter {Name = CreatePrescriptionParameterPrescriptionAttribute, Value = prescriptionAttribute},
                           new WorkflowParameter {Name = CreatePrescriptionParameterIsDeferred, Value = isDeferred},
                           new WorkflowParameter {Name = CreatePrescriptionParameterLinkedVaccineIdentifier, Value = linkedVaccineIdentifier.GetValueOrDefault(Guid.Empty)},
                           //Added to keep compatibility with CreatePrescriptionWorkflowDataContract
                           new WorkflowParameter {Name = "PrescriptionTxNumber", Value = string.Empty},
                           new WorkflowParameter {Name = CreatePrescriptionOptionParameter, Value = createPrescriptionOption}
                       };
        }
    }
}

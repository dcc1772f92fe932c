using System.Collections.Concurrent;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
    /// <summary>
    /// Workflow responsible for the Consult Patient / Person Information use case
    /// </summary>
    public class ConsultPatientWorkflowDefinition : ConsultWorkflowDefinition
    {
        #region Constants

        /// <summary>
        /// Activity name that markes the communication of the creation of the patient to the Backend; Value is <b>Communication</b>
        /// </summary>
        public const string CommunicationActivityName = "Communication";
        /// <summary>
        /// Value associated to the name of the parameter that specify the Patient Unique Id; value is <b>PatientUniqueId</b>
        /// </summary>
        public const string PatientUniqueIdParameter = "PatientUniqueId";
        /// <summary>
        /// Value associated to the name of the parameter indicating if the patient was just created in the system; value is <b>InstantiatedFromAddPatient</b>
        /// </summary>
        public const string InstantiatedFromAddPatient = "InstantiatedFromAddPatient";
        /// <summary>
        /// Value associated to the name of the parameter indicating if the patient was not found on DIS; value is <b>IsPatientNotFoundOnDis</b>
        /// </summary>
        public const string IsPatientNotFoundOnDis = "IsPatientNotFoundOnDis";

        /// <summary>
        /// Value associated to the name of the parameter indicating if the place holder must be created for the prescription created from the transfer; value is <b>TransferFromOtherPharmacy</b>
        /// </summary> 
        public const string TransferFromOtherPharmacyParameter = "TransferFromOtherPharmacy";
        /// <summary>
        /// Value associated to the name of the parameter indicating if this workflow is in spying mode or not; value is <b>IsSpyingMode</b>
        /// </summary> 
        public const string IsSpyingMode = "IsSpyingMode";

        /// <summary>
        /// Value associated to the name of the parameter indicating if this workflow needs to interact with synchro-bin; value is <b>AdditionalParameters</b>
        /// </summary>
        public const string AdditionalParameters = "AdditionalParameters";

        /// <summary>
        /// Value associated to the name of the Stash Activity for the retrieval of the "original" patient; Value is <i>ConsultPatientRetrieveStash</i>
        /// </summary>
        public const string ConsultPatientRetrieveStash = "ConsultPatientRetrieveStash";

        /// <summary>
        /// Value associated to the name of the Stash Activity for updating the patient; Value is <i>ConsultPatientUpdateStash</i>
        /// </summary>
        public const string ConsultPatientUpdateStash = "ConsultPatientUpdateStash";

        /// <summary>
        /// Value associated to the name of the Stash Activity that partially updates the patient(for pending transaction updates for exemple); Value is <i>ConsultPatientUpdateStashPartial</i>
        /// </summary>
        public const string ConsultPatientUpdateStashPartial = "ConsultPatientUpdateStashPartial";
        /// <summary>
        /// Value associated to the claim group
        /// </summary>
        public const string ClaimGroupsStash = "ClaimGroupsStash";

        public const string ConsultPatientCallTorsaTroListPatientPendingRequest = "ConsultPatientCallTorsaTroListPatientPendingRequest";


        public const string DisPatientSecondaryPhnInfoRequest = "ConsultPatient.DisPatientSecondaryPhnInfo";

        public const string DisPatientSecondaryPhnRxDetailsRequest = "ConsultPatient.DisPatientSecondaryPhnRxDetails";

        public const string DisFilteredMedicationProfileRequest = "ConsultPatient.DisFilteredMedicationProfileRequest";

        public const string DisQueryPaginationRequest = "ConsultPatient.DisQueryPaginationRequest";

        public const string DisQueryRxSummaryRequest = "ConsultPatient.DisQueryRxSummaryRequest";

        public const string DisPatientHasMaskedDataRequest = "ConsultPatient.DisPatientHasMaskedDataRequest";
        public const string DisConsentRequest = "ConsultPatient.DisConsentRequest";
        public const string DisAllergyIntoleranceHistoryRequest = "ConsultPatient.DisAllergyIntoleranceHistoryRequest";
        public const string DisMedicalConditionHistoryRequest = "ConsultPatient.DisMedicalConditionHistoryRequest";

        public const string DisStopWaitForNextRefresh = "ConsultPatient.DisStopWaitForNextRefresh";
        public const string ImportRxFromLinkedPharmaciesRequest = "ConsultPatient.ImportRxFromLinkedPharmacies";

        #endregion 

        /// <summary>
        /// Kind of workflow(TC, CC, etc...); For Consult Patient value is <b>ConsultPatient</b>
        /// </summary>
        public override WorkflowType Type { get { return WorkflowType.ConsultPatient; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConsultPatientWorkflowDefinition() 
            : base()
         {
            // Communication is also the activity timed by the latency checkpoint at the end of the
            // constructor; renaming one without the other breaks the checkpoint.
            MilestoneCollection.Add( new ActivityDefinition() {Name = CommunicationActivityName, SupportedMilestone = MilestoneState.MilestoneAvailable | MilestoneState.MilestoneReached} );

            // The CommunicationFault milestone is named from the enum's ToString, so renaming the
            // enum member changes the milestone name. Its state is set by hand, not moved through
            // Available and Reached automatically.
            MilestoneCollection.Add(new ActivityDefinition() { Name = NotificationStep.CommunicationFault.ToString(), ManageMileStoneStateManually = true });

            // Parameters declared here are looked up by name; GetParameters must build values with
            // the same names and matching value types.
            ParameterCollection.Add( new ParameterDefinition() { Name = PatientUniqueIdParameter, ValueType = typeof( System.Guid ) } );
            ParameterCollection.Add(new ParameterDefinition() { Name = InstantiatedFromAddPatient, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition() { Name = IsPatientNotFoundOnDis, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition() { Name = TransferFromOtherPharmacyParameter, ValueType = typeof(Pharmacy.DataContract.Prescription.TransferFromOtherPharmacyDataContract) });
            ParameterCollection.Add(new ParameterDefinition() { Name = AdditionalParameters, ValueType = typeof(ConsultPatientAdditionalParametersDataContract) });

            // Retrieve and Update stashes both carry a working copy of the patient; the partial
            // stash carries only a subset for updates such as pending transactions.
            RequestCollection.Add( new WorkflowDataRequest() {Name = ConsultPatientRetrieveStash, Type = typeof(WorkingWorkflowDataContract<Pharmacy.DataContract.Patient.PatientDataContract>)});

            RequestCollection.Add(new WorkflowDataRequest() { Name = ConsultPatientUpdateStash, Type = typeof(WorkingWorkflowDataContract<Pharmacy.DataContract.Patient.PatientDataContract>) });

            RequestCollection.Add(new WorkflowDataRequest() { Name = ConsultPatientUpdateStashPartial, Type = typeof(ConsultPatientUpdateStashPartialDataContract) });

            // Claim groups are kept in a ConcurrentDictionary keyed by Guid, so the stash can be
            // read and written from more than one thread.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ClaimGroupsStash, Type = typeof(ConcurrentDictionary<System.Guid, ClaimGroupItem>) });

            // Each DIS query step asks for its own credential response under a distinct name, so
            // every DIS call has a matching request here.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForPrescriptionDetailsRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForContinuePrescriptionSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForContinueProfileSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForPatientMedicationSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForMedicationDispenseDetailRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });

            // Prompts to the user; validation and link confirmation use OwnedWorkflowMessage while
            // the others use plain WorkflowMessage.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "AddPatientPromptPatientRecordType", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "ConsultPatientPromptForPatientValidation", Type = typeof(Infrastructure.DataContract.Workflow.OwnedWorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "ConsultPatientPromptForPatientLinkConfirmation", Type = typeof(Infrastructure.DataContract.Workflow.OwnedWorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "ConsultPatientPromptForNoDisSync", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "ConsultPatientHasPendingTransactions", Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "PublishPatientSearchDisAddResultRequest", Type = typeof(WorkflowPatientDisSearchResultRequest) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "PublishPatientSearchDisResultRequest", Type = typeof(WorkflowPatientDisSearchResultRequest) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "ConsultPatientRefreshRequest", Type = typeof(bool) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "PublishPatientSearchDisParametersRequest", Type = typeof(WorkflowPatientSearchDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Patient.WorkflowMessage.TorsaTroReadyToPickupRequest", Type = typeof(WorkflowMessage) });

            RequestCollection.Add(new WorkflowDataRequest() { Name = DisPatientSecondaryPhnInfoRequest, Type = typeof(DisPatientSecondaryPhnDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisPatientSecondaryPhnRxDetailsRequest, Type = typeof(PrescriptionDetailsRequestDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisFilteredMedicationProfileRequest, Type = typeof(DisMedicationProfileQueryDataContract) });
            // Pagination and Rx summary share the continuation query contract and are told apart
            // only by request name.
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisQueryPaginationRequest, Type = typeof(DisQueryContinuationQueryDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisQueryRxSummaryRequest, Type = typeof(DisQueryContinuationQueryDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisPatientHasMaskedDataRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisConsentRequest, Type = typeof(DisConsent) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisAllergyIntoleranceHistoryRequest, Type = typeof(DisClinicalProblemHistoryDataContract) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = DisMedicalConditionHistoryRequest, Type = typeof(DisMedicalConditionHistoryDataContract) });

            RequestCollection.Add(new WorkflowDataRequest() { Name = DisStopWaitForNextRefresh, Type = typeof(bool) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = ImportRxFromLinkedPharmaciesRequest, Type = typeof(TransferFromOtherPharmacyDataContract) });
            // Typed as object, so the payload is not constrained by this definition.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ConsultPatientCallTorsaTroListPatientPendingRequest, Type = typeof(object) });
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Patient.WorkflowMessage.AskConsentRequest", Type = typeof(WorkflowMessage) });

            // An unknown client synchronization status notification is routed to the
            // CommunicationFault step declared above.
            NotificationStepCollection.Add(NotificationIdentifier.MessageUnknownClientSynchronizationStatus, NotificationStep.CommunicationFault);

            // Latency is measured at the Communication activity; the name must match a declared
            // milestone.
            LatencyCheckpointCollection.Add(new CheckpointDefinition() { ActivityName = CommunicationActivityName });
        }

        /// <summary>
        /// Name of the workflow; for Consult Worflow V7.2 value is <b>ConsultationPatientService</b>
        /// </summary>
        public override string WorkflowName
        {
            get { return "ConsultationPatientService"; }
        }

        public override short WorkflowPriority
        {
            get
            {
                // Priority 2, the same as the other definitions shown.
                return 2;
            }
        }

        /// <summary>
        /// Build the list of parameters for consult patient workflow
        /// </summary>
        /// <param name="patientUniqueId"></param>
        /// <param name="instantiatedFromAddPatient"></param>
        /// <param name="isPatientNotFoundOnDis"></param>
        /// <param name="transferFromOtherPharmacy"></param>
        /// <returns></returns>
        public static List<WorkflowParameter> GetParameters(System.Guid patientUniqueId, bool instantiatedFromAddPatient, bool isPatientNotFoundOnDis, Pharmacy.DataContract.Prescription.TransferFromOtherPharmacyDataContract transferFromOtherPharmacy, bool isSpyingMode, ConsultPatientAdditionalParametersDataContract consultPatientAdditionalParameters)
        {
            // IsSpyingMode is passed here but is not declared in ParameterCollection, unlike the
            // other five names. transferFromOtherPharmacy and consultPatientAdditionalParameters
            // are stored as given, null included.
            return new List<WorkflowParameter>()
                    {
                        new WorkflowParameter() { Name = PatientUniqueIdParameter, Value = patientUniqueId},
                        new WorkflowParameter() { Name = InstantiatedFromAddPatient, Value = instantiatedFromAddPatient},
                        new WorkflowParameter() { Name = IsPatientNotFoundOnDis, Value = isPatientNotFoundOnDis} ,
                        new WorkflowParameter() { Name = TransferFromOtherPharmacyParameter, Value = transferFromOtherPharmacy},
                        new WorkflowParameter() { Name = IsSpyingMode, Value = isSpyingMode},
                        new WorkflowParameter() { Name = AdditionalParameters, Value = consultPatientAdditionalParameters}

                    };
        }
    }
}

/*
 * Describes the create-patient workflow as a PatientWorkflowDefinitionBase. The base constructor
 * has already added its five requests and three ignored TorsaTro notifications before this
 * constructor body runs. This constructor adds RequestData and Communication milestones at
 * Modification, twenty-three named data requests, two input parameters and one more ignored
 * notification. Fifteen of the requests carry a WorkflowMessage. The rest carry the patient
 * composite contract, search parameters, Dis search types, a bare DataContractBase, a bool,
 * family-coverage types or a printing queue entry. Many request names are literals repeated word
 * for word in UpdatePatientWorkflowDefinition.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
	public class CreatePatientWorkflowDefinition : PatientWorkflowDefinitionBase
	{
		public const string RequestPatientDataContractActivityName = "RequestData";

		public const string CommunicationActivityName = "Communication";

		public const string PatientCompositeDataContractRequest = "Patient.CreatePatient.PatientCompositeDataContract";

		public const string CopyCoverageRequest = "Patient.CreatePatient.WorkflowMessage.CopyCoverage";

		public const string SearchPatientRequest = "Patient.CreatePatient.PatientSearchParametersDataContract";

		public const string SearchPatientResultsRequest = "Patient.CreatePatient.WorkflowMessage.SearchResults";

		public const string SimilarPatientFoundOnCreationRequest = "Patient.CreatePatient.WorkflowMessage.SimilarPatientFound";

		public const string SimilarPatientSelectionRequest = "Patient.CreatePatient.SamePatientSelection";

		public const string CreatePatientSourceParameter = "CreatePatientSource";

		public const string CreatePatientOutParameter = "CreatedPatient";

		/// <summary>
		/// This key names a parameter of type WorkflowPatientCompositeDataContract, the same type
		/// carried by PatientCompositeDataContractRequest.
		/// </summary>
		public const string WorkflowPatientCompositeData = "WorkflowPatientCompositeData";

		public const string TransferFromOtherPharmacyOutParameter = "TransferFromOtherPharmacy";

		public override WorkflowType Type
		{
			get { return WorkflowType.CreatePatient; }
		}

		public CreatePatientWorkflowDefinition()
		{
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = RequestPatientDataContractActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = CommunicationActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			// This request carries the composite contract directly. The update-patient definition
			// wraps the same type in WorkingWorkflowDataContract under its own request name.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = PatientCompositeDataContractRequest,
				Type = typeof(WorkflowPatientCompositeDataContract)
			});
			
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = CopyCoverageRequest,
				Type = typeof(WorkflowMessage)
			});

			// This request carries PatientSearchParametersDataContract. The matching
			// SearchPatientResultsRequest, registered further down, carries a WorkflowMessage.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = SearchPatientRequest,
				Type = typeof(PatientSearchParametersDataContract)
			});

			// The two Dis requests and the consultation request are named by literals, not
			// constants, so any code matching them must use this exact spelling.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = "PublishPatientSearchDisResultRequest",
				Type = typeof(Message.Workflow.WorkflowPatientDisSearchResultRequest)
			});

			// The declared type is the common DataContractBase rather than one specific contract.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = "StartPatientConsultationRequest",
				Type = typeof(DataContractBase)
			});

			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = "PublishPatientSearchDisParametersRequest",
				Type = typeof(WorkflowPatientSearchDataContract)
			});

			// This is the only request whose payload is a bool.
			// SimilarPatientFoundOnCreationRequest, registered at the very end, carries a
			// WorkflowMessage instead.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = SimilarPatientSelectionRequest,
				Type = typeof(bool)
			});

			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = SearchPatientResultsRequest,
				Type = typeof(WorkflowMessage)
			});

			// This is the same literal printing request name as in the care-plan note and
			// update-patient definitions.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = "Printing.Printing.PrintingQueueDataContract",
				Type = typeof(Pharmacy.DataContract.Printing.PrintingQueueDataContract)
			});
            
            RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "AddPatientPromptPatientRecordType",
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Patient.WorkflowMessage.NmsAskLinkTypeRequest",
                Type = typeof(WorkflowMessage)
            });

			// These six TorsaTro request names repeat, name for name, those in
			// UpdatePatientWorkflowDefinition. They are requests, and are separate from the
			// TorsaTro notifications the base marks as ignored.
			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Patient.WorkflowMessage.TorsaTroErrorRequest",
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Patient.WorkflowMessage.TorsaTroEmarErrorRequest",
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Prescription.Notification.TorsaTroPatientVerbalConsent",
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Patient.WorkflowMessage.TorsaTroDesactivationRequest",
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Patient.WorkflowMessage.TorsaTroDesactivationConfirmationRequest",
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Patient.WorkflowMessage.TorsaTroDesactivationOtherReasonRequest",
                Type = typeof(WorkflowMessage)
            });
            // The three family-coverage requests each use a different payload: a WorkflowMessage
            // for the confirmation, an UpdateFamilyCoverageResponseDataContract for the selection,
            // and a WorkflowManageNotificationRequest for the refusal.
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "DisplayUpdateFamilyConfirmation",
                Type = typeof(WorkflowMessage)
            });
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "DisplayUpdateFamilySelection",
                Type = typeof(UpdateFamilyCoverageResponseDataContract)
            });
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "DisplayCannotUpdateFamily",
                Type = typeof(WorkflowManageNotificationRequest)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = "Patient.WorkflowMessage.UpdatePatientQuebecPhn",
                Type = typeof(WorkflowMessage)
            });
            // This request is registered here but not in the update-patient definition.
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "Patient.WorkflowMessage.AskConsentRequest",
                Type = typeof(WorkflowMessage)
            });

			// Only two parameters are declared: the creation source and the patient composite
			// contract.
			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = CreatePatientSourceParameter,
				ValueType = typeof(CreatePatientSourceDataContract),
			});

            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = WorkflowPatientCompositeData,
                ValueType = typeof(WorkflowPatientCompositeDataContract),
            });

			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = SimilarPatientFoundOnCreationRequest,
				Type = typeof(WorkflowMessage)
			});

			// Added on top of the three TorsaTro notifications the base already ignores. Update
			// also ignores the military third-party record, which create does not.
			NotificationStepCollection.Add(NotificationIdentifier.IncompleteHiddenPatient3rdPartyRecord, NotificationStep.Ignored);
		}

		public override string WorkflowName
		{
			get { return "CreatePatientService"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}
	}
}

/*
 * Describes updating an existing patient. The base constructor first adds the shared requests and
 * notifications. This constructor then adds RequestData and Communication milestones, nineteen
 * named requests, three parameters, one server parameter and two more ignored third-party
 * notifications. The static GetParameters helper builds entries for the three parameters using the
 * same constants the constructor declares, so the keys always match. The patient's Guid is not
 * among them, because it is declared separately in ServerParameterCollection.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
	/// <summary>
	/// Declares the update-patient workflow. It inherits the shared patient requests and ignored
	/// TorsaTro notifications from PatientWorkflowDefinitionBase.
	/// </summary>
	public class UpdatePatientWorkflowDefinition : PatientWorkflowDefinitionBase
	{
		public const string RequestPatientActivityName = "RequestData";

		public const string CommunicationActivityName = "Communication";

		public const string PatientCompositeDataContractRequest = "Patient.UpdatePatient.PatientCompositeDataContract";

		public const string SynchronizeAccountRemoveRxFromAccountRequest = "Patient.WorkflowMessage.SynchronizeAccountRemoveRxFromAccountRequest";

		public const string SynchronizeAccountAddRxToAccountRequest = "Patient.WorkflowMessage.SynchronizeAccountAddRxToAccountRequest";

		/// <summary>
		/// This key is declared below in ServerParameterCollection, not ParameterCollection, and
		/// GetParameters leaves it out.
		/// </summary>
		public const string PatientUniqueIdParameter = "PatientUniqueId";

		public const string UpdatePatientOutParameter = "UpdatedPatient";

		public const string PatientToUpdateParameter = "PatientToUpdate";

		/// <summary>
		/// The Name constant is the parameter key that GetParameters uses. The matching Request
		/// constant below is a separate dotted name.
		/// </summary>
		public const string PatientInitializationParametersName = "PatientInitializationParameters";

		public const string PatientInitializationParametersRequest = "Patient.UpdatePatient.PatientInitializationParameters";

		public const string PatientAdditionalParametersName = "PatientAdditionalParameters";

		public const string PatientAdditionalParametersRequest = "Patient.UpdatePatient.PatientAdditionalParameters";

		public const string CreateVaccinePrescriptionRequest = "Patient.UpdatePatient.WorkflowMessage.CreateVaccinePrescription";

		public const string PrintProofOfVaccinationRequest = "Patient.UpdatePatient.WorkflowMessage.PrintProofOfVaccinationRequest";

		public override WorkflowType Type
		{
			get { return WorkflowType.UpdatePatient; }
		}

		public UpdatePatientWorkflowDefinition()
		{
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = RequestPatientActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = CommunicationActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = "PublishPatientSearchDisResultRequest",
				Type = typeof(WorkflowPatientDisSearchResultRequest)
			});

			// This request wraps the composite contract in WorkingWorkflowDataContract. The
			// create-patient definition registers the bare WorkflowPatientCompositeDataContract
			// under its own request name.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = PatientCompositeDataContractRequest,
				Type = typeof(WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract>)
			});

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

			// The two account-synchronization requests appear only in this definition, not in
			// create-patient.
			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = SynchronizeAccountRemoveRxFromAccountRequest,
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = SynchronizeAccountAddRxToAccountRequest,
                Type = typeof(WorkflowMessage)
            });

			// These six TorsaTro request names match create-patient's list exactly, so a rename
			// must be made in both files.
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
			// Of the two vaccination requests, the prescription prompt carries a WorkflowMessage.
			// The proof-of-vaccination print carries a printing queue entry, like the printing
			// request above.
			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = CreateVaccinePrescriptionRequest,
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
				Name = PrintProofOfVaccinationRequest,
                Type = typeof(Pharmacy.DataContract.Printing.PrintingQueueDataContract)
            });
			// This is the same request name as in create-patient. The ask-consent request that
			// create-patient also registers is not added here.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = "Patient.WorkflowMessage.UpdatePatientQuebecPhn",
				Type = typeof(WorkflowMessage)
			});

			// GetParameters uses these same constants, so the keys stay in step. Its argument
			// types, however, must be kept equal to the ValueType values set here by hand.
			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = PatientToUpdateParameter,
				ValueType = typeof(PatientDataContract),
			});

			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = PatientInitializationParametersName,
				ValueType = typeof(PatientInitializationParameters),
			});

			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = PatientAdditionalParametersName,
				ValueType = typeof(PatientAdditionalParametersDataContract),
			});

			// The patient id goes into ServerParameterCollection, which is separate from the three
			// parameters above, and GetParameters does not supply it.
			ServerParameterCollection.Add(new ParameterDefinition()
			{
				Name = PatientUniqueIdParameter,
				ValueType = typeof(Guid)
			});

			// These two third-party notifications join the three TorsaTro ones from the base, for
			// five ignored in all. None of the five identifiers repeats.
			NotificationStepCollection.Add(NotificationIdentifier.IncompleteMilitary3rdPartyRecord, NotificationStep.Ignored);
			NotificationStepCollection.Add(NotificationIdentifier.IncompleteHiddenPatient3rdPartyRecord, NotificationStep.Ignored);

		}

		public override string WorkflowName
		{
			get { return "UpdatePatientService"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}

		/// <summary>
		/// Builds the list in the constructor's declaration order, with one entry per argument.
		/// Values pass through unchanged and are not checked, so a null argument gives an entry
		/// whose Value is null. For example, GetParameters(patient, init, null) returns three
		/// entries named PatientToUpdate, PatientInitializationParameters and
		/// PatientAdditionalParameters, and the last has Value null.
		/// </summary>
		public static List<WorkflowParameter> GetParameters(PatientDataContract patientToUpdate,
													 PatientInitializationParameters patientInitializationParameters,
													 PatientAdditionalParametersDataContract patientAdditionalParameters)
		{
			return new List<WorkflowParameter>
			{
				new WorkflowParameter { Name = PatientToUpdateParameter, Value = patientToUpdate },
				new WorkflowParameter{ Name = PatientInitializationParametersName, Value = patientInitializationParameters },
				new WorkflowParameter{ Name = PatientAdditionalParametersName, Value = patientAdditionalParameters },
			};
		}
	}
}

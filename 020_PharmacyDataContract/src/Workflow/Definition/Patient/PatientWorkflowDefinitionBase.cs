/*
 * Serves as the base for patient workflow definitions. Its protected constructor runs before any
 * derived constructor body and registers five requests shared by the create-patient and
 * update-patient definitions. It also marks three TorsaTro notifications as ignored. Four of the
 * five requests carry a WorkflowMessage, and the leaflet print request carries a printing queue
 * entry. Derived constructors then add to these same collections.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
	public abstract class PatientWorkflowDefinitionBase : EmptyWorkflowDefinition
	{
		public const string CompleteExternalProviderInformationRequest = "Patient.PatientWorkflow.WorkflowMessage.CompleteExternalProviderInformation";

		public const string PrintPharmaConnectRegistrationLeafletRequest = "Patient.PatientWorkflow.WorkflowMessage.PrintPharmaConnectRegistrationLeaflet";

		public const string PharmacyLinkSyncPatientWaitAfterTaskRequest = "Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientWaitAfterTaskRequest";

		public const String PharmacyLinkSyncPatientErrorRequest = "Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientErrorRequest";

		/// <summary>
		/// Unlike the other constants it has no dotted prefix, so the request name is just this
		/// short string.
		/// </summary>
		public const String PatientPrintConsent = "PatientPrintConsent";
		
		/// <summary>
		/// The constructor is protected, so only derived definitions construct it. The merge and
		/// unmerge definitions derive from EmptyWorkflowDefinition directly and get none of these
		/// entries.
		/// </summary>
		protected PatientWorkflowDefinitionBase()
		{
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = CompleteExternalProviderInformationRequest,
				Type = typeof(WorkflowMessage)
			});

			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = PrintPharmaConnectRegistrationLeafletRequest,
				Type = typeof(Pharmacy.DataContract.Printing.PrintingQueueDataContract)
			});

			RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = PharmacyLinkSyncPatientWaitAfterTaskRequest,
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = PharmacyLinkSyncPatientErrorRequest,
                Type = typeof(WorkflowMessage)
            });

			RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = PatientPrintConsent,
                Type = typeof(WorkflowMessage)
            });
			// These TorsaTro notifications are suppressed for every patient workflow that
			// derives from this base, so none of them interrupts a create or an update.
			NotificationStepCollection.Add(NotificationIdentifier.IncompleteMilitaryTorsaTroRecord, NotificationStep.Ignored);
			NotificationStepCollection.Add(NotificationIdentifier.IncompletePatientTorsaTroRecord, NotificationStep.Ignored);
			NotificationStepCollection.Add(NotificationIdentifier.PatientTorsaTroShowHealthProfileConsentVerbal, NotificationStep.Ignored);
		}
	}
}

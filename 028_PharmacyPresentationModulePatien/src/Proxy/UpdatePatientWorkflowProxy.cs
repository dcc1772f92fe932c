/*
 * Client-side proxy for the patient update workflow, started interactively through UpdatePatient
 * or as a batch through UpdateDirectPatient. InitializeCore registers five request keys with local
 * handlers that raise request-data initialization, and all except the initialization-parameters
 * handler also refresh state. The message and response keys are registered with no local code.
 * CanSavePatient and CanCancelPatient gate the UI commands: automatic contexts, contexts of other
 * workflow types, and a composite already submitted without validation error all disable them.
 * Completion passes the "UpdatedPatient" value on, and cancellation reports the Patient view state
 * before refreshing.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow.Definition.Patient;
using Infrastructure.Client.Security;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface.Patient;

namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    public class UpdatePatientWorkflowProxy : WorkflowSlaveEntityProxyBase, IUpdatePatientWorkflowProxy
	{
		public UpdatePatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
			: base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
		{
		}

		public override void InitializeCore()
		{
			// This key must match GetPatientDataContractRequest and the lookups in both Can
			// methods.
			AddRequest("Patient.UpdatePatient.PatientCompositeDataContract", RequestPatientCompositeDataContract);
            // Here the printing queue key gets a local handler, while the care plan note proxy
            // registers it only as a response request.
            AddRequest("Printing.Printing.PrintingQueueDataContract", PrintingQueueRequest);
            AddRequest("PublishPatientSearchDisResultRequest", PublishPatientSearchDisResultRequest);
            AddRequest("DisplayUpdateFamilySelection", DisplayUpdateFamilySelection);
			AddRequest("Patient.UpdatePatient.PatientInitializationParameters", PatientInitializationParametersRequest);
			// Message requests register only a key, and no method in this class reacts to them.
			AddMessageRequest("DisplayUpdateFamilyConfirmation");
			AddMessageRequest("Patient.WorkflowMessage.NmsAskLinkTypeRequest");
			AddMessageRequest("Patient.WorkflowMessage.SynchronizeAccountRemoveRxFromAccountRequest");
			AddMessageRequest("Patient.WorkflowMessage.SynchronizeAccountAddRxToAccountRequest");
			AddMessageRequest("Patient.WorkflowMessage.TorsaTroErrorRequest");
			AddMessageRequest("Patient.WorkflowMessage.TorsaTroEmarErrorRequest");
			AddMessageRequest("Prescription.Notification.TorsaTroPatientVerbalConsent");
			AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationRequest");
			AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationConfirmationRequest");
			AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationOtherReasonRequest");
			AddMessageRequest("Patient.UpdatePatient.WorkflowMessage.CreateVaccinePrescription");
			AddMessageRequest("Patient.PatientWorkflow.WorkflowMessage.CompleteExternalProviderInformation");
			// The two printing-related keys are response requests, also with no local handler.
			AddResponseRequest("Patient.UpdatePatient.WorkflowMessage.PrintProofOfVaccinationRequest");
			AddResponseRequest("Patient.PatientWorkflow.WorkflowMessage.PrintPharmaConnectRegistrationLeaflet");
			AddMessageRequest("Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientWaitAfterTaskRequest");
			AddMessageRequest("Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientErrorRequest");
			AddMessageRequest("Patient.WorkflowMessage.UpdatePatientQuebecPhn");
            AddCompletedWithContextRequest();
			AddWorkflowEventHandler();

			// The base initialization runs only after all keys are registered.
			base.InitializeCore();
		}

		public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
		{
			workflowType = WorkflowType.UpdatePatient;
			viewState = Infrastructure.Workflow.Client.Enum.ViewState.Patient;
		}

		private void RequestPatientCompositeDataContract(WorkflowRequestDataContract requestPatientCompositeDataContract, IWorkflowDataContext workflowDataContext)
		{
			// Initialization is raised before the refresh, so refreshed state already sees the
			// requested composite.
			RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Patient.UpdatePatient.PatientCompositeDataContract", requestPatientCompositeDataContract, workflowDataContext));
			RaiseOnRefreshState(workflowDataContext);
		}

		protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
		{
			// State is refreshed before completion is reported. A missing instance or missing data
			// leaves DefaultValue null rather than failing.
			RaiseOnRefreshState(workflowDataContext);
			object updatedPatientDataContract = null;
			if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
				workflowInstanceDataContract.Data.TryGetValue("UpdatedPatient", out updatedPatientDataContract);

			RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = updatedPatientDataContract }, workflowDataContext));
		}

		protected override void OnWorkflowCancel(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
		{
			// The base cancel handling runs first. The cancel event then always reports the
			// Patient view state, whatever the managed state is.
			base.OnWorkflowCancel(workflowInstanceDataContract, workflowDataContext);
			RaiseOnCancel(new WorkflowDataContextEventArgs(Infrastructure.Workflow.Client.Enum.ViewState.Patient, workflowDataContext));
			RaiseOnRefreshState(workflowDataContext);
		}

		public void UpdatePatient(WorkflowMasterIdentifier workflowMasterIdentifier, PatientInitializationParameters patientInitializationParameters = null, Action<IWorkflowDataContext> callback = null)
		{
			// The interactive path passes only the initialization parameters to GetParameters and
			// leaves the patient and additional parameters null. The optional callback is
			// forwarded.
			CreateWorkflow(WorkflowType.UpdatePatient, workflowMasterIdentifier, UpdatePatientWorkflowDefinition.GetParameters(null, patientInitializationParameters, null), callback);
		}

		public void UpdateDirectPatient(WorkflowMasterIdentifier workflowMasterIdentifier, PatientDataContract patientToUpdate, PatientAdditionalParametersDataContract patientAdditionalParameters)
		{
			// The batch path passes the patient and the additional parameters and leaves the
			// initialization parameters null.
			CreateBatchWorkflow(WorkflowType.UpdatePatient, workflowMasterIdentifier, false, UpdatePatientWorkflowDefinition.GetParameters(patientToUpdate, null, patientAdditionalParameters));
		}

		public bool CanSavePatient(IWorkflowDataContext workflowDataContext)
		{
			if (workflowDataContext == null)
				return false;

			// Automatic contexts never offer save, whatever their data.
			if (workflowDataContext.IsAutomatic)
				return false;

			// A context of another workflow type counts as Idle, which makes the final check
			// false.
			var managingViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;

			object savedRequestData;
			workflowDataContext.TryGetRequestData("Patient.UpdatePatient.PatientCompositeDataContract", out savedRequestData);

			if (savedRequestData != null)
			{
				var patientCompositeDataContract = savedRequestData as WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract>;

				// A submitted composite with no validation error disables save. If ValidationError
				// is true, the general check below decides, so a failed submission can be saved
				// again.
				if (patientCompositeDataContract != null && patientCompositeDataContract.DataContract != null &&
				    (patientCompositeDataContract.IsSubmitted && !patientCompositeDataContract.ValidationError))
					return false;
			}

			// Save also needs at least one request data item and a managed view state other than
			// Idle or Saving.
			return workflowDataContext.RequestDataCount > 0 && managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle &&
			       managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Saving;
		}

		public bool CanCancelPatient(IWorkflowDataContext workflowDataContext)
		{
			if (workflowDataContext == null)
				return false;

			if (workflowDataContext.IsAutomatic)
				return false;

			var managingViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;

			object savedRequestData;
			workflowDataContext.TryGetRequestData("Patient.UpdatePatient.PatientCompositeDataContract", out savedRequestData);

			if (savedRequestData != null)
			{
				var patientCompositeDataContract = savedRequestData as WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract>;

				if (patientCompositeDataContract != null && patientCompositeDataContract.DataContract != null)
				{
					// A composite in returned edit mode blocks cancel, although it does not block
					// save.
					if (patientCompositeDataContract.DataContract.ReturnedEditMode)
						return false;

					if ((patientCompositeDataContract.IsSubmitted && !patientCompositeDataContract.ValidationError))
						return false;
				}
			}

			// This is the same general rule used by CanSavePatient.
			return workflowDataContext.RequestDataCount > 0 && managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle &&
			       managingViewState != Infrastructure.Workflow.Client.Enum.ViewState.Saving;
		}

		public void SavePatient(IWorkflowDataContext workflowDataContext)
		{
			// SetData is called for the composite key, and then state is refreshed for this same
			// context.
			workflowDataContext.SetData("Patient.UpdatePatient.PatientCompositeDataContract");

			RaiseOnRefreshState(workflowDataContext);
		}

		public void CancelSavePatient(IWorkflowDataContext workflowDataContext)
		{
			// State is refreshed only when Cancel returns true, and with a null context.
			if (workflowDataContext.Cancel())
				RaiseOnRefreshState(null);
		}

		public string GetPatientDataContractRequest()
		{
			// This returns the key registered in InitializeCore, so callers can look up the
			// composite request data.
			return "Patient.UpdatePatient.PatientCompositeDataContract";
		}

		private void PrintingQueueRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
		{
			RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Printing.Printing.PrintingQueueDataContract", requestDataContract, workflowDataContext));
			RaiseOnRefreshState(workflowDataContext);
		}

        private void PublishPatientSearchDisResultRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("PublishPatientSearchDisResultRequest", requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        private void DisplayUpdateFamilySelection(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
		{
			RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("DisplayUpdateFamilySelection", dataContract, workflowDataContext));
			RaiseOnRefreshState(workflowDataContext);
		}

		private void PatientInitializationParametersRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
		{
			// Unlike the other handlers, this one raises no state refresh after initialization.
			RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Patient.UpdatePatient.PatientInitializationParameters", requestDataContract, workflowDataContext));
		}
    }
}

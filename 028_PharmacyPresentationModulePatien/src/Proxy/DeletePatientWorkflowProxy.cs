/*
 * Runs the delete-patient workflow through a slave-entity proxy. DeletePatient starts an instance
 * for a master identifier with no parameters. The registered message names cover delete
 * confirmation, pending claim transactions and deactivation prompts. On completion, the proxy
 * raises a refresh and then reports the deleted patient's id when the instance data carries one.
 * The save and cancel members required by the patient proxy interface are inert here: both checks
 * return false, and the actions do nothing.
 */
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    public class DeletePatientWorkflowProxy : WorkflowSlaveEntityProxyBase, IDeletePatientWorkflowProxy
    {
        public DeletePatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> worklfowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, worklfowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {

        }

        public override void InitializeCore()
        {
            AddMessageRequest("Patient.DeletePatient.WorkflowMessage.ConfirmDeletePatient");
            AddMessageRequest("Patient.DeletePatient.WorkflowMessage.InformPatientHasPendingClaimTransactions");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationRequest");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationConfirmationRequest");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationOtherReasonRequest");
            // Completion is registered with context, as in the merge and unmerge proxies, after
            // the five message names and before base.InitializeCore.
            AddCompletedWithContextRequest();
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.DeletePatient;
            viewState = ViewState.Validating;
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);

            // patientGuid stays null if the instance, its Data or the "DeletedPatient" entry is
            // missing. Completion is raised in every case.
            object patientGuid = null;
            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue("DeletedPatient", out patientGuid);
            }
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = patientGuid }, workflowDataContext, true));
        }

        public void DeletePatient(WorkflowMasterIdentifier workflowMasterIdentifier)
        {
            // Passes an empty parameter list, so the patient is identified only through
            // workflowMasterIdentifier.
            CreateWorkflow(WorkflowType.DeletePatient, workflowMasterIdentifier, new List<WorkflowParameter>());
        }

        /// <summary>
        /// Always false, so this workflow never enables a save or cancel command. Its SavePatient
        /// and CancelSavePatient do nothing.
        /// </summary>
        public bool CanSavePatient(IWorkflowDataContext workflowDataContext)
        {
            return false;
        }

        public bool CanCancelPatient(IWorkflowDataContext workflowDataContext)
        {
            return false;
        }

        public void SavePatient(IWorkflowDataContext workflowDataContext)
        {
        }
        public void CancelSavePatient(IWorkflowDataContext workflowDataContext)
        {

        }

        /// <summary>
        /// Returns an empty string because this proxy reads no patient request key.
        /// </summary>
        public string GetPatientDataContractRequest()
        {
            return String.Empty;
        }
    }
}

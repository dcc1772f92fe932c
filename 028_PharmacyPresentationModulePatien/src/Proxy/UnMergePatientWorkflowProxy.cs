/*
 * Runs the unmerge-patient workflow for a single patient id under a master identifier. It
 * registers only completion with context. When the workflow finishes, it raises a refresh and then
 * reports success with an empty request contract that carries no id. The save and cancel members
 * exist for the shared patient proxy interface: both checks return false, and both actions do
 * nothing.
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
    public class UnMergePatientWorkflowProxy : WorkflowSlaveEntityProxyBase, IUnMergePatientWorkflowProxy
    {
        public UnMergePatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {

        }

        public void UnMergePatient(WorkflowMasterIdentifier workflowMasterIdentifier, Guid patientToUnMerge)
        {
            // The patient to unmerge is sent under "PatientUnMergeUniqueIdParameter", the only
            // parameter this workflow receives from here.
            CreateWorkflow(WorkflowType.UnMergePatient, workflowMasterIdentifier, new List<WorkflowParameter>()
            {
                { new WorkflowParameter { Name = "PatientUnMergeUniqueIdParameter",  Value = patientToUnMerge} }
            });
        }
        public override void InitializeCore()
        {
            AddCompletedWithContextRequest();
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UnMergePatient;
            viewState = ViewState.Validating;
        }

        /// <summary>
        /// Nothing is read from the instance data, so the completion event carries a request
        /// contract without a DefaultValue.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract(), workflowDataContext, true));
        }

        /// <summary>
        /// Always false, so no save or cancel command is enabled while an unmerge runs.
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
        /// Returns an empty string because this proxy exposes no patient request key.
        /// </summary>
        public string GetPatientDataContractRequest()
        {
            return string.Empty;
        }
    }
}

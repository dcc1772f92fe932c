/*
 * Runs the merge-patient workflow for a source and a destination patient id under a master
 * identifier. It registers only the completion request. On completion it raises a refresh and then
 * reports success with an empty request contract, so no patient id is carried. Like the delete
 * proxy, it never allows save or cancel: both checks return false, and both actions do nothing.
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
    public class MergePatientWorkflowProxy : WorkflowSlaveEntityProxyBase, IMergePatientWorkflowProxy
    {
        public MergePatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {

        }

        /// <summary>
        /// Sends the two ids as named parameters exactly as given. Nothing here checks that they
        /// differ or that either one is non-empty.
        /// </summary>
        public void MergePatient(WorkflowMasterIdentifier workflowMasterIdentifier, Guid patientSourceUniqueId, Guid patientDestinationUniqueId)
        {
            CreateWorkflow(WorkflowType.MergePatient, workflowMasterIdentifier, new List<WorkflowParameter>()
            {
                { new WorkflowParameter { Name = "PatientSourceUniqueId",  Value = patientSourceUniqueId} },
                { new WorkflowParameter { Name = "PatientDestinationUniqueId",  Value = patientDestinationUniqueId} }
            });
        }
        /// <summary>
        /// Registers no message names, unlike the create and delete proxies; only completion with
        /// context is added before the base initialization.
        /// </summary>
        public override void InitializeCore()
        {
            AddCompletedWithContextRequest();
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.MergePatient;
            viewState = ViewState.Validating;
        }

        /// <summary>
        /// Unlike the create and delete proxies, this one reads nothing from the instance data, so
        /// the completion event's request contract has no DefaultValue set.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract(), workflowDataContext, true));
        }

        /// <summary>
        /// Always false, and the save and cancel actions below are empty. As a result, no save or
        /// cancel command is offered during a merge.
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
        /// Returns an empty string because no patient request key exists for this workflow.
        /// </summary>
        public string GetPatientDataContractRequest()
        {
            return string.Empty;
        }
    }
}

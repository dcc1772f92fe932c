/*
 * Starts an UpdateMultiplePrescriptionService workflow and reports its end to listeners.
 * UpdateMultiplePrescriptionService takes its parameter list from
 * UpdateMultiplePrescriptionServiceWorkflowDefinition.GetParameters instead of building it here,
 * and returns the workflow data context. InitializeCore adds a completed request before the base
 * setup. Completion raises a state refresh, then an empty completion request.
 */
using System;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow.Definition.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class UpdateMultiplePrescriptionServiceWorkflowProxy : WorkflowSlaveEntityProxyBase, IUpdateMultiplePrescriptionServiceWorkflowProxy
    {
        public UpdateMultiplePrescriptionServiceWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Public methods

        public IWorkflowDataContext UpdateMultiplePrescriptionService(WorkflowMasterIdentifier workflowMasterIdentifier, UpdateMultiplePrescriptionServiceDataContract updateMultiplePrescriptionService)
        {
            // The parameter names come from the workflow definition, so this proxy and the
            // workflow share one list of keys.
            return this.CreateWorkflow(
                WorkflowType.UpdateMultiplePrescriptionService,
                workflowMasterIdentifier,
                UpdateMultiplePrescriptionServiceWorkflowDefinition.GetParameters(updateMultiplePrescriptionService));
        }

        #endregion

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UpdateMultiplePrescriptionService;
            // Manage here, although the class derives from WorkflowSlaveEntityProxyBase and the
            // other single-service proxies use SlaveManage.
            viewState = ViewState.Manage;
        }

        public override void InitializeCore()
        {
            // Registered before base.InitializeCore, matching the synchronize and create proxies.
            this.AddCompletedRequest();

            base.InitializeCore();
        }

        #endregion

        #region Overrides of WorkflowSlaveEntityProxyBase

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<System.Collections.Generic.IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Refresh comes first and completion second. The instance data is ignored, so
            // listeners get no result value from this workflow.
            this.RaiseOnRefreshState(workflowDataContext);
            this.RaiseOnComplete(new CompleteWorkflowEventArgs(new Pharmacy.DataContract.Workflow.WorkflowRequestDataContract(), workflowDataContext, true));
        }

        #endregion
    }
}

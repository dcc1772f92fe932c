/*
 * Runs the ManageDashboardTile workflow, which centres on one object request that can be saved or
 * cancelled. InitializeCore registers ManageDashboardTile.ObjectRequest with RequestObject, which
 * passes the incoming request on as an initialize event followed by a refresh.
 * ExecuteManageDashboardTile starts the workflow for a responsible id. SaveManageDashboardTile
 * sets data under that same request name, and CancelManageDashboardTile tries to cancel through
 * the data context. On completion the proxy raises a refresh and then the completion event.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Patient;

#endregion

namespace Infrastructure.Workflow.Client.Proxy.Patient
{
    /// <summary>
    /// ManageDashboardTileWorkflowProxy Definition
    /// </summary>
    public class ManageDashboardTileWorkflowProxy : WorkflowMasterEntityProxyBase, IManageDashboardTileWorkflowProxy
    {
        public ManageDashboardTileWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
        }

        #region Methods

        public override void InitializeCore()
        {
            // The name registered here is the one that RequestObject reports and that
            // SaveManageDashboardTile sets data under.
            AddRequest("ManageDashboardTile.ObjectRequest", RequestObject);

            AddCompletedRequest();

            base.InitializeCore();
        }

        private void RequestObject(WorkflowRequestDataContract requestObject, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("ManageDashboardTile.ObjectRequest", requestObject, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        #endregion

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.ManageDashboardTile;
            viewState = ViewState.Read;
        }

        /// <summary>
        /// Start manage dashboard tile workflow
        /// </summary>
        /// <param name="responsibleUniqueId"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IWorkflowDataContext ExecuteManageDashboardTile(Guid responsibleUniqueId, Action<IWorkflowDataContext> callback = null)
        {
            // A new Guid is generated on every call, so two starts for the same responsible id get
            // different first parameters.
            return CreateWorkflow(WorkflowType.ManageDashboardTile, null, ManageDashboardTileWorkflowDefinition.GetParameters(Guid.NewGuid(), responsibleUniqueId), callback);
        }

        public void SaveManageDashboardTile(IWorkflowDataContext workflowDataContext)
        {
            // A null context throws here. The refresh is raised whatever SetData does.
            workflowDataContext.SetData("ManageDashboardTile.ObjectRequest");
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Cancel managing dashboard tile if workflow allows
        /// </summary>
        /// <param name="workflowDataContext"></param>
        /// <returns></returns>
        public bool CancelManageDashboardTile(IWorkflowDataContext workflowDataContext)
        {
            // A null context throws here. When Cancel returns false, nothing is raised. On success
            // the refresh is raised with null instead of the context.
            if (workflowDataContext.Cancel())
            {
                RaiseOnRefreshState(null);
                return true;
            }
            return false;
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            // The refresh comes before the completion event, whose request contract has a null
            // DefaultValue.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
        }
    }
}

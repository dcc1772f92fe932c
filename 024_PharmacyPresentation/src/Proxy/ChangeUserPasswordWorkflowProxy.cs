/*
 * Runs the change-password workflow from the client. InitializeManageWorkflow reports the workflow
 * type and view state and builds a receive command for the password request, scoped to the current
 * user's tenant. InitializeCore registers a handler for that same request, plus the completed
 * request. ChangePassword starts the workflow. Each data context created afterwards gets a
 * subscription that stores the received default value and raises the initialize-request-data
 * event. Completion raises a state refresh followed by a successful complete event.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Infrastructure.Workflow.Client.Interface.DIS;
using Pharmacy.Presentation.Context;
using CommonServiceLocator;

namespace Pharmacy.Presentation.Proxy
{
    public class ChangeUserPasswordWorkflowProxy: WorkflowMasterEntityProxyBase, IChangeUserPasswordWorkflowProxy
    {
        #region Fields
        /// <summary>
        /// Assigned only in InitializeManageWorkflow; WorkflowDataContextCreated and its callback
        /// read it, so that method relies on it having been assigned first.
        /// </summary>
        private ReceiveWorkflowCommand _changeUserPasswordRequestCommand;
        #endregion

        #region Constructors

        public ChangeUserPasswordWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
            
        }
        #endregion

        #region Inherited methods

        /// <summary>
        /// Initiate workflow for Change User Password process
        /// </summary>
        public override void InitializeCore()
        {
            // Registers the request name together with RequestChangePasswordDataContract, before
            // the base initialization runs.
            AddRequest(ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest, RequestChangePasswordDataContract);
            AddCompletedRequest();
            
            base.InitializeCore();
        }

        /// <summary>
        /// Initialize Manage Workflow
        /// </summary>
        /// <param name="workflowType">The type of workflow associated with the current proxy.</param>
        /// <param name="viewState">The view state settings for the current proxy.</param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.ChangeUserPassword;
            viewState = ViewState.Manual;

            // The tenant id is read from the current user context when this runs, so the command
            // stays bound to that tenant.
            _changeUserPasswordRequestCommand = CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest);
        }
        #endregion

        #region Public methods

        public void ChangePassword()
        {
            // The data context returned by CreateWorkflow is discarded and no parameters are
            // passed; callers observe progress only through the raised events.
            CreateWorkflow(WorkflowType.ChangeUserPassword);
        }
        #endregion
        #region Protected methods

        protected override void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            // A new subscription is made for each created data context, and its callback closes
            // over the command field rather than a local copy.
            ClientProxy.Subscribe<WorkflowRequestDataContract>(_changeUserPasswordRequestCommand, workflowDataContext, (contract,context) =>
                {
                    // The boolean result of TryAddRequestData is ignored, so the initialize event
                    // below is raised whether or not the data was added.
                    context.TryAddRequestData(_changeUserPasswordRequestCommand.RequestName, contract.DefaultValue);
                    RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs(_changeUserPasswordRequestCommand.RequestName, contract, context));
                });

            base.WorkflowDataContextCreated(workflowDataContext, parameters, locals);
        }
        private void RequestChangePasswordDataContract(WorkflowRequestDataContract requestChangePasswordDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Reports under the definition constant, the same name the receive command was built
            // with, so both paths raise events with one request name.
            RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs(ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest, 
                requestChangePasswordDataContract, workflowDataContext));
            
        }

        /// <summary>
        /// Called when [workflow complete].
        /// </summary>
        /// <param name="workflowInstanceDataContract">The workflow instance data contract.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            // The refresh is raised before completion; the complete arguments carry a contract
            // with a null DefaultValue and the flag true.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
            
            
        }
        #endregion

    }
}

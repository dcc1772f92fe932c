/*
 * Runs the user-preference workflow around one request name used in three places: the registered
 * handler, that handler's event, and a receive command. InitializeManageWorkflow builds the
 * receive command for the current tenant. Each data context created afterwards subscribes through
 * it, stores the contract's DefaultValue as request data and raises initialize-request-data. The
 * registered handler raises the same event without storing data. UserPreference starts the
 * workflow with no parameters, and completion raises a refresh and then a successful complete
 * event.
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
    public class UserPreferenceWorkflowProxy: WorkflowMasterEntityProxyBase, IUserPreferenceWorkflowProxy
    {
        #region Fields
        /// <summary>
        /// Assigned only in InitializeManageWorkflow and read in WorkflowDataContextCreated and its
        /// callback, so that assignment must have happened before any data context is created.
        /// </summary>
        private ReceiveWorkflowCommand _userPreferenceRequestCommand;
        #endregion

        #region Constructors

        public UserPreferenceWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
            
        }
        #endregion

        #region Inherited methods

        /// <summary>
        /// Registers the requests and event handlers of the User Preference process
        /// </summary>
        public override void InitializeCore()
        {
            // The literal must stay identical to the ones at the handler and command creation, or
            // the two paths would report different request names.
            AddRequest("DIS.WorkflowMessage.UserPreference", RequestUserPreferenceDataContract);
            AddCompletedRequest();
            // The workflow event handler is registered after the requests and before base
            // initialization.
            AddWorkflowEventHandler();
            base.InitializeCore();
        }

        /// <summary>
        /// Initialize Manage Workflow
        /// </summary>
        /// <param name="workflowType">The type of workflow associated with the current proxy.</param>
        /// <param name="viewState">The view state settings for the current proxy.</param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UserPreference;
            viewState = ViewState.Manual;

            // The tenant id is taken from the current user context when this runs.
            _userPreferenceRequestCommand = CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, "DIS.WorkflowMessage.UserPreference");
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Called when [user preference data requested].
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        private void RequestUserPreferenceDataContract(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
        {
            // Only raises the event; unlike the subscription callback, it does not store the
            // contract's DefaultValue in the context.
            RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs("DIS.WorkflowMessage.UserPreference", dataContract, workflowDataContext));
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Called when [workflow complete].
        /// </summary>
        /// <param name="workflowInstanceDataContract">The workflow instance data contract.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            // Unlike the sibling proxies, the complete event carries a freshly constructed
            // contract without setting DefaultValue explicitly.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract(), workflowDataContext, true));
        }
        #endregion

        #region Public methods
        
        public void UserPreference()
        {
            // The data context returned by CreateWorkflow is discarded.
            CreateWorkflow(WorkflowType.UserPreference);
        }
        #endregion

        #region Protected methods

        protected override void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            // One subscription is added per created data context, and the callback closes over the
            // command field.
            ClientProxy.Subscribe<WorkflowRequestDataContract>(_userPreferenceRequestCommand, workflowDataContext, (contract,context) =>
                {
                    // The result of TryAddRequestData is ignored, so the event below is raised
                    // whether or not the data was stored.
                    context.TryAddRequestData(_userPreferenceRequestCommand.RequestName, contract.DefaultValue);
                    RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs(_userPreferenceRequestCommand.RequestName, contract, context));
                });

            base.WorkflowDataContextCreated(workflowDataContext, parameters, locals);
        }

        #endregion
    }
}

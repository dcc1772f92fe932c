/*
 * Starts the patient search workflow and relays its result request to listeners. StartWorkflow
 * wraps the caller's search contract in a single workflow parameter and returns the data context
 * created for it. InitializeCore registers one request by name, and its handler raises the
 * initialize-request-data event and then a state refresh for the same context. No completion or
 * context-creation override is present, so those steps stay with the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface.DIS;
using Pharmacy.Presentation.Context;
using CommonServiceLocator;

namespace Pharmacy.Presentation.Proxy
{
    public class DisPatientSearchWorkflowProxy : WorkflowMasterEntityProxyBase, IDisPatientSearchWorkflowProxy
    {
        #region Constructors

        public DisPatientSearchWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {

        }
        #endregion

        #region Inherited methods

        /// <summary>
        /// Initiate workflow for result of Patient Search process  from Dispense Pharm  module
        /// </summary>
        public override void InitializeCore()
        {
            // This literal must match the one used in RequestPatientSearchDisResult, or listeners
            // would see a different request name than the one registered.
            AddRequest("PublishPatientSearchDisParametersRequest", RequestPatientSearchDisResult);
            
            base.InitializeCore();
        }

        /// <summary>
        /// Initialize Manage Workflow
        /// </summary>
        /// <param name="workflowType">The type of workflow associated with the current proxy.</param>
        /// <param name="viewState">The view state settings for the current proxy.</param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.PatientSearchDis;
            viewState = ViewState.Manual;
        }
        #endregion

        #region Public methods

        public IWorkflowDataContext StartWorkflow(WorkflowPatientSearchDataContract searchParam)
        {
            List<WorkflowParameter> parameters = new List<WorkflowParameter>()
            {
                new WorkflowParameter()
                {
                    // The parameter is passed by this name and carries the search contract
                    // unchanged as its Value.
                    Name="PatientSearchParam",
                    Value = searchParam    
                }
            };
            // The created data context is returned so the caller can follow this search instance.
            return CreateWorkflow(WorkflowType.PatientSearchDis,parameters: parameters);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Called when [patient search dis result].
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        private void RequestPatientSearchDisResult(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
        {           
            // Listeners receive the request data first, and the refresh comes only after they have
            // had a chance to act on it.
            RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs("PublishPatientSearchDisParametersRequest", dataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
        #endregion

    }
}

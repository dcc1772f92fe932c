/*
 * Starts an abort-prescription workflow and reports back when it ends. The constructor hands its
 * four factories to the base class, and InitializeCore makes its two registrations before running
 * base initialization. The abort contract travels as the only workflow parameter. On completion
 * the proxy raises refresh-state and then complete.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class AbortPrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, IAbortPrescriptionWorkflowProxy
    {
        /// <summary>
        /// Takes factories rather than instances and passes them to the base class unchanged.
        /// </summary>
        public AbortPrescriptionWorkflowProxy(Func<Infrastructure.Client.Security.IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        public override void InitializeCore()
        {
            AddCompletedWithContextRequest();    //consent workflow complete, to determine the workflow context
            AddWorkflowEventHandler();           //WorkflowManagerCacheDataChangeEvent
            // Base initialization runs after this proxy's registrations; the other two proxies
            // keep the same order.
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.AbortPrescription;
            // The view state is NonPersistent, the same value the consult proxy returns.
            viewState = ViewState.NonPersistent;
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Refresh is raised before complete. The complete event carries an empty request
            // contract with no default value, unlike the consult proxy, which passes its workflow
            // type.
            RaiseOnRefreshState(workflowDataContext);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract(), workflowDataContext));
        }

        #region IService
        public void AbortPrescription(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowAbortPrescriptionDataContract abortPrescriptionDataContract)
        {
            // The master identifier goes to CreateWorkflow only and is not repeated as a
            // parameter, unlike the batch import. The contract is passed under the key
            // "AbortPrescriptionDataContract".
            CreateWorkflow(WorkflowType.AbortPrescription, workflowMasterIdentifier, new List<WorkflowParameter>
             {
                     new WorkflowParameter{Name = "AbortPrescriptionDataContract", Value = abortPrescriptionDataContract},
             });
        }
        #endregion IService
    }
}

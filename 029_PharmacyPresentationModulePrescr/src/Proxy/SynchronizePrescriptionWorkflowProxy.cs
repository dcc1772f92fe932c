/*
 * Starts a SynchronizePrescription workflow from a DIS synchronize contract and signals its
 * completion to listeners. Synchronize sends the contract under one parameter name and returns the
 * workflow data context. InitializeCore registers a completed request and workflow and broadcast
 * event handlers before the base setup. On completion the proxy refreshes state and raises an
 * empty completion request, ignoring any data the workflow returned.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class SynchronizePrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, ISynchronizePrescriptionWorkflowProxy
    {
        public SynchronizePrescriptionWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeCore()
        {
            // All three registrations happen before base.InitializeCore. They are the only proxy
            // setup here that adds event handlers.
            this.AddCompletedRequest();
            this.AddWorkflowEventHandler();
            this.AddBroadcastedEventHandler();

            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.SynchronizePrescription;
            viewState = ViewState.SlaveManage;
        }

        #endregion

        #region Overrides of WorkflowSlaveEntityProxyBase

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The instance data is not read. Listeners get a refresh followed by a completion
            // whose request carries no value.
            this.RaiseOnRefreshState(workflowDataContext);
            this.RaiseOnComplete(new CompleteWorkflowEventArgs(new Pharmacy.DataContract.Workflow.WorkflowRequestDataContract(), workflowDataContext, true));
        }

        #endregion

        #region Implementation of ISynchronizePrescriptionWorkflowProxy

        public IWorkflowDataContext Synchronize(WorkflowMasterIdentifier workflowMasterIdentifier, DisSynchronizePrescriptionDataContract disSynchronizePrescriptionArguments)
        {
            // The DIS contract is sent as is under "DisSynchronizePrescriptionDataContract", and
            // the resulting data context is returned to the caller.
            return this.CreateWorkflow(WorkflowType.SynchronizePrescription, workflowMasterIdentifier, new List<WorkflowParameter>()
            { 
                new WorkflowParameter() { Name = @"DisSynchronizePrescriptionDataContract", Value = disSynchronizePrescriptionArguments }
            });
        }

        #endregion
    }
}

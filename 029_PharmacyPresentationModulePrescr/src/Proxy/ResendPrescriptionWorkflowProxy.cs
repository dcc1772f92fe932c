/*
 * Starts a ResendPrescription workflow for a single prescription service and returns its outcome
 * to listeners. ResendPrescriptionToDis sends the prescription id and the prescription service id
 * as two Guid parameters. InitializeCore runs the base setup first and then adds a completed
 * request. When the workflow ends, OnWorkflowComplete reads "UpdatedPrescriptionService" from the
 * instance data and passes it on as DefaultValue. No state refresh is raised around completion.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class ResendPrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, IResendPrescriptionWorkflowProxy
    {

        public ResendPrescriptionWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> slaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, slaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeCore()
        {
            // The base setup runs before the completed request is added, the reverse of the order
            // used by the other proxies in this folder.
            base.InitializeCore();
            this.AddCompletedRequest();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.ResendPrescription;
            viewState = ViewState.SlaveManage;
        }

        #endregion

        #region Overrides of WorkflowSlaveEntityProxyBase

        protected override void OnWorkflowComplete(
            WorkflowInstanceDataContract<System.Collections.Generic.IDictionary<string, object>>
                workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Remains null when the instance or its data is null, or when the key is absent,
            // because TryGetValue sets the out value to null on a miss.
            object updatedPrescriptionService = null;

            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue(
                    @"UpdatedPrescriptionService", out updatedPrescriptionService);
            }

            // Unlike the create, synchronize and update proxies, no RaiseOnRefreshState precedes
            // this completion. Listeners get only the completion event.
            this.RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = updatedPrescriptionService }, workflowDataContext, true));
        }

        #endregion

        /// <summary>
        /// Only the two ids are sent. Both must match the keys the ResendPrescription workflow
        /// reads.
        /// </summary>
        public void ResendPrescriptionToDis(WorkflowMasterIdentifier workflowMasterIdentifier, Guid prescriptionUniqueId, Guid prescriptionServiceUniqueId)
        {
            this.CreateWorkflow(
                WorkflowType.ResendPrescription,
                workflowMasterIdentifier,
                new List<WorkflowParameter>()
                    {
                        new WorkflowParameter()
                            {
                                // The key names are the contract with the workflow. Renaming
                                // either breaks the lookup on the workflow side.
                                Name = @"PrescriptionUniqueId",
                                Value = prescriptionUniqueId
                            },
                        new WorkflowParameter()
                            {
                                Name = @"PrescriptionServiceUniqueId",
                                Value = prescriptionServiceUniqueId
                            }
                    });
        }
    }
}

/*
 * Starts a BatchPrinting workflow for a group of patients and registers the one workflow message
 * it expects. ExecutePrinting sends the printing parameters and the group's unique id as two named
 * parameters. InitializeManageWorkflow reports the same workflow type with the Update view state.
 * InitializeCore adds the compliance-pack-deactivated message request, then defers to the base
 * class.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Proxy;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    internal class GroupBatchPrintingWorkflowProxy : GroupBatchWorkflowProxyBase, IGroupBatchPrintingWorkflowProxy
    {
        public GroupBatchPrintingWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Public methods

        /// <summary>
        /// Both parameter names must match the keys the BatchPrinting workflow reads. No check is
        /// made on printingParam or groupUniqueId, so both are passed exactly as given.
        /// </summary>
        public void ExecutePrinting(WorkflowMasterIdentifier workflowMasterIdentifier, BatchPrintingParamDataContract printingParam, Guid groupUniqueId)
        {
            this.CreateWorkflow(
                WorkflowType.BatchPrinting,
                workflowMasterIdentifier,
                new List<WorkflowParameter>()
                    {
                        new WorkflowParameter() { Name = @"PrintingParam", Value = printingParam },
                        new WorkflowParameter() { Name = @"GroupUniqueIdParam", Value = groupUniqueId }
                    });
        }

        #endregion

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.BatchPrinting;
            // Update here, where the create, move and resend proxies in this folder use
            // SlaveManage.
            viewState = ViewState.Update;
        }

        public override void InitializeCore()
        {
            // Registered before base.InitializeCore runs, the same order most proxies in this
            // folder follow.
            this.AddMessageRequest(@"Group.Printing.WorkflowMessage.DisplayCompliancePackDeactivatedMessage");

            base.InitializeCore();
        }

        #endregion
    }
}

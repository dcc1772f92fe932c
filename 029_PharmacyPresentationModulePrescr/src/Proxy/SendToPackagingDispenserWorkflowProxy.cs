/*
 * Starts a SendToPackagingDispenser workflow from a dispenser request contract and returns the
 * workflow's data context to the caller. The contract is sent as a single parameter named
 * "DispenserRequestParamDataContract". Initialization and completion are left entirely to the base
 * class. The only override sets the workflow type and the Update view state.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Dispenser;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class SendToPackagingDispenserWorkflowProxy : WorkflowSlaveEntityProxyBase, ISendToPacmedWorkflowProxy
    {
        public SendToPackagingDispenserWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
            // Empty
        }

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            // Must match the workflow type passed to CreateWorkflow in SendToPackagingDispenser.
            workflowType = WorkflowType.SendToPackagingDispenser;
            viewState = ViewState.Update;
        }

        #endregion

        #region Implementation of ISendToPacmedWorkflowProxy

        public IWorkflowDataContext SendToPackagingDispenser(WorkflowMasterIdentifier workflowMasterIdentifier, SendToDispenserDataContract dispenserRequestParamDataContract)
        {
            // The context returned by CreateWorkflow goes straight back to the caller, unlike the
            // void methods of the group batch proxies.
            return this.CreateWorkflow(
                WorkflowType.SendToPackagingDispenser,
                    workflowMasterIdentifier,
                    new List<WorkflowParameter>()
                        {
                            new WorkflowParameter()
                            {
                                // The parameter name equals the contract type's name. The workflow
                                // has to read it under exactly this key.
                                Name = @"DispenserRequestParamDataContract",
                                Value = dispenserRequestParamDataContract
                            }
                        });
        }

        #endregion
    }
}

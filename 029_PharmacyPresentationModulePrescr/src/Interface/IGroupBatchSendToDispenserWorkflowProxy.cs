/*
 * Declares a group batch workflow proxy that runs send-to-dispenser for one group, taking its
 * parameters as a dispenser data contract.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupBatchSendToDispenserWorkflowProxy : IGroupBatchWorkflowProxyBase, IWorkflowEntityProxyBase
    {
        void ExecuteSendToDispenser(WorkflowMasterIdentifier workflowMasterIdentifier,
            SendToDispenserDataContract sendToDispenserParam, Guid groupUniqueId);
    }
}

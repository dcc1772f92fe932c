/*
 * Declares a group batch workflow proxy that runs a batch refill for one group with the given
 * refill parameters and workflow master identifier.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupBatchRefillWorkflowProxy : IGroupBatchWorkflowProxyBase, IWorkflowEntityProxyBase
    {
        void ExecuteGroupBatchRefill(WorkflowMasterIdentifier workflowMasterIdentifier,
            GroupBatchRefillParametersDataContract groupBatchRefillParam, Guid groupUniqueId);
    }
}

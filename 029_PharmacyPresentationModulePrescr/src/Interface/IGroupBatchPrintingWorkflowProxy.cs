/*
 * Declares a group batch workflow proxy that runs batch printing for one group, identified by its
 * unique id, with the given printing parameters.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupBatchPrintingWorkflowProxy : IGroupBatchWorkflowProxyBase, IWorkflowEntityProxyBase
    {
        void ExecutePrinting(WorkflowMasterIdentifier workflowMasterIdentifier,
            BatchPrintingParamDataContract printingParam, Guid groupUniqueId);
    }
}

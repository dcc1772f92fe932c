/*
 * Adds a label start call whose main request is an untyped DataContractBase, resolved only at run
 * time.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionPrintLabelService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, DataContractBase mainRequest);
    }
}

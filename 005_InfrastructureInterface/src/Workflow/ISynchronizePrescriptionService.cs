/*
 * Extends the dynamic workflow service with a start call that takes a start context and
 * prescription synchronization data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface ISynchronizePrescriptionService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartSynchronizePrescriptionContextDataContract mainRequest);
    }
}

/*
 * Extends the dynamic workflow service with a start call that takes a start context and
 * patient-merge data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IMergePatientService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartMergePatientContextDataContract mainRequest);
    }
}

/*
 * Extends the dynamic workflow service with a start call that takes a start context and
 * patient-unmerge data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IUnmergePatientService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartUnmergePatientContextDataContract mainRequest);
    }
}

/*
 * Adds a patient-search start call taking a start context and search data, returning a workflow
 * response.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;


namespace Infrastructure.Interface.Workflow
{
    public interface IPatientSearchDisService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartPatientSearchDisContextDataContract mainRequest);
    }
}

/*
 * Adds a patient-deletion start call that takes a start context and deletion data, returning a
 * workflow response.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IDeletePatientService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowDeletePatientContextDataContract mainRequest);
    }
}

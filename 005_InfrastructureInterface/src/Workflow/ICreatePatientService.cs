/*
 * Adds a start call to the dynamic workflow service that takes a start context and patient
 * creation data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface ICreatePatientService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartPatientContextDataContract mainRequest);
    }
}

/*
 * Extends the dynamic workflow service with a start call that takes a start context plus
 * abort-prescription data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IAbortPrescriptionService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowAbortPrescriptionDataContract abortPrescriptionDisDataContract);
    }
}

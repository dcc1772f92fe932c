/*
 * Extends the dynamic workflow service with a start call that takes a start context and a
 * consultation start context.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IConsultationDisPrescriptionService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartConsultationDisPrescriptionContextDataContract mainRequest);
    }
}

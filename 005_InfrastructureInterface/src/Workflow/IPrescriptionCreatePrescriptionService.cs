/*
 * Adds to the dynamic workflow service a start call for prescription creation that takes a start
 * context and the prescription creation context.
 */
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionCreatePrescriptionService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartPrescriptionCreationContextDataContract mainRequest);
    }
}

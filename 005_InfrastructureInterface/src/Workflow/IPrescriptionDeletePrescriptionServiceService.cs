/*
 * Adds a start call taking a start context and an untyped DataContractBase request, returning a
 * workflow response.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionDeletePrescriptionServiceService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, DataContractBase mainRequest);
    }
}

/*
 * Extends the dynamic workflow service with a refill-authorization print start call that takes a
 * start context and print parameters.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionPrintRefillAuthorizationService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, PrintingRefillAuthorizationParamDataContract mainRequest);
    }
}

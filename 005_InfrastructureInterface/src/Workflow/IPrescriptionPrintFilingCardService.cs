/*
 * Extends the dynamic workflow service with a filing-card print start call that takes a start
 * context and print parameters.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionPrintFilingCardService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, PrintFilingCardParamDataContract mainRequest);
    }
}

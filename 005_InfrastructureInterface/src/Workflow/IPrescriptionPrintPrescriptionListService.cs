/*
 * Extends the dynamic workflow service with a prescription-list print start call that takes a
 * start context and print parameters.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionPrintPrescriptionListService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, PrintPrescriptionListParamDataContract mainRequest);
    }
}

/*
 * Extends the dynamic workflow service with a print start call that takes a start context and
 * print parameters.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionPrintDispillService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, PrintDispillParamDataContract mainRequest);
    }
}

/*
 * Adds a start call whose patient identification is an untyped DataContractBase, so its concrete
 * type is known only at run time.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface ITransactionMasterService :IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, DataContractBase patientIdentification);
    }
}

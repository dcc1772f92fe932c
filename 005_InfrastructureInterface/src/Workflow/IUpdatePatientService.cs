/*
 * Adds to the dynamic workflow service a patient-update start call that takes only the start
 * context.
 */
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IUpdatePatientService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext);
    }
}

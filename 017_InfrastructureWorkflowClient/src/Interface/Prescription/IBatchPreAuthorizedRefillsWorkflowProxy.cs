/*
 * Renews pre-authorized refills by applying a renewal request data contract against an existing
 * consultation patient file's workflow data context.
 */
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    public interface IBatchPreAuthorizedRefillsWorkflowProxy : IWorkflowEntityProxyBase
    {
        void RenewRequest(IWorkflowDataContext consultationPatientFile, WorkflowPreAuthorizedRefillsDataContract preAuthorizedRefillsRequest);
    }
}

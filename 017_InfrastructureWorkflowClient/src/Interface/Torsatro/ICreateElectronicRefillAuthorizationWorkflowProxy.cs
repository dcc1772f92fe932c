/*
 * Creates an electronic refill authorization under a workflow master from a TorsaTro data
 * contract; nothing is returned to the caller.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.TorsaTro;

namespace Infrastructure.Workflow.Client.Interface.Torsatro
{
    public interface ICreateElectronicRefillAuthorizationWorkflowProxy : IWorkflowEntityProxyBase
    {
        void Create(WorkflowMasterIdentifier workflowMasterIdentifier, TorsaTroCreateElectronicRefillAuthorizationDataContract torsaTroCreateElectronicRefill);
    }
}

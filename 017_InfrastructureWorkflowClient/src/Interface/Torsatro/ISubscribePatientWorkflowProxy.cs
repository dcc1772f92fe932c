/*
 * Subscribes a consultation patient file using an array of TorsaTro subscribe contracts and
 * returns a boolean result.
 */
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Torsatro
{
    public interface ISubscribePatientWorkflowProxy : IWorkflowEntityProxyBase
    {
        bool Subscribe(IWorkflowDataContext consultationPatientFile, WorkflowTorsaTroSubscribeDataContract[] subscribeCollection);
    }
}

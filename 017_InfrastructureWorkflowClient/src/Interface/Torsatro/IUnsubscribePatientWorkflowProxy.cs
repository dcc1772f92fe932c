/*
 * Unsubscribes a consultation patient file using an array of TorsaTro unsubscribe contracts and
 * returns a boolean result.
 */
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Torsatro
{
    public interface IUnsubscribePatientWorkflowProxy : IWorkflowEntityProxyBase
    {
        bool Unsubscribe(IWorkflowDataContext consultationPatientFile, WorkflowTorsaTroUnsubscribeDataContract[] unsubscribeRequestCollection);
    }
}

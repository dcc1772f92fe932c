using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.TorsaTro
{
    /// <summary>
    /// Unsubscribes a patient from the patient portal.
    /// </summary>
    public interface IUnsubscribePatientWorkflow : ISlaveWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.TorsaTro
{
    /// <summary>
    /// Subscribes a patient to the patient portal.
    /// </summary>
    public interface ISubscribePatientWorkflow : ISlaveWorkflow
    {
    }
}

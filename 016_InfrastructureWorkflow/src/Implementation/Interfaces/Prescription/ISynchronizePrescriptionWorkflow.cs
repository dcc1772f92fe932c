using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Synchronizes a prescription.
    /// </summary>
    public interface ISynchronizePrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

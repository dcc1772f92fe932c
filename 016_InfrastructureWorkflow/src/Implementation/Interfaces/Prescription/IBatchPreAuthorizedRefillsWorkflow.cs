using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Processes the pre-authorized refills.
    /// </summary>
    public interface IBatchPreAuthorizedRefillsWorkflow : IBatchWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Merges two patients.
    /// </summary>
    public interface IMergePatientWorkflow : ISlaveWorkflow
    {
    }
}

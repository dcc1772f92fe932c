using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Separates merged patients.
    /// </summary>
    public interface IUnMergePatientWorkflow : ISlaveWorkflow
    {
    }
}

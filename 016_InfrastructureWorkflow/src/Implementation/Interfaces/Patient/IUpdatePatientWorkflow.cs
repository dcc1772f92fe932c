using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Updates the patient of its patient consultation.
    /// </summary>
    public interface IUpdatePatientWorkflow : ISlaveWorkflow
    {
    }
}

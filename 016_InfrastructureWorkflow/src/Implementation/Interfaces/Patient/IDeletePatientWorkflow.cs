using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Deletes the patient of its patient consultation.
    /// </summary>
    public interface IDeletePatientWorkflow : ISlaveWorkflow
    {
    }
}

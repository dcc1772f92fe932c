using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Creates a care plan note of a patient.
    /// </summary>
    public interface ICreateCarePlanNoteWorkflow : ISlaveWorkflow
    {
    }
}

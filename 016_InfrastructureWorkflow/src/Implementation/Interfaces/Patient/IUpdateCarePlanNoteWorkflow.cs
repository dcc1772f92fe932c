using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Updates a care plan note of a patient.
    /// </summary>
    public interface IUpdateCarePlanNoteWorkflow : ISlaveWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Creates a patient.
    /// </summary>
    public interface ICreatePatientWorkflow : IMasterWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Moves a prescription to another patient.
    /// </summary>
    public interface IMovePrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

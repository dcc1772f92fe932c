using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Prescribes an accepted electronic refill authorization request.
    /// </summary>
    public interface IPrescribeAcceptedERarPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

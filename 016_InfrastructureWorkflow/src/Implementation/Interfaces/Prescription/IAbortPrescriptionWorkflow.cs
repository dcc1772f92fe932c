using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Aborts a prescription.
    /// </summary>
    public interface IAbortPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

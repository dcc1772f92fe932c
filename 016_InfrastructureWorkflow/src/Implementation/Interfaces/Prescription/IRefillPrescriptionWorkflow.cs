using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Refills a prescription.
    /// </summary>
    public interface IRefillPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

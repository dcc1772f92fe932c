using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Resends a prescription.
    /// </summary>
    public interface IResendPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

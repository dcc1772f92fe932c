using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Updates a prescription.
    /// </summary>
    public interface IUpdatePrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Creates a prescription.
    /// </summary>
    public interface ICreatePrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Deletes a prescription.
    /// </summary>
    public interface IDeletePrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

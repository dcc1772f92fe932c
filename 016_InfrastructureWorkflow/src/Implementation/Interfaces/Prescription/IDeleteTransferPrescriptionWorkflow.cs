using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Deletes a prescription transfer.
    /// </summary>
    public interface IDeleteTransferPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Updates a prescription transfer.
    /// </summary>
    public interface IUpdateTransferPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

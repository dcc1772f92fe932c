using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Transfers a prescription out to another pharmacy.
    /// </summary>
    public interface ITransferOutPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

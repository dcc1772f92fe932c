using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Imports prescriptions.
    /// </summary>
    public interface IBatchImportPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Refills one prescription per item of its batch.
    /// </summary>
    public interface IBatchRefillPrescriptionWorkflow : IBatchWorkflow
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Deletes one prescription service per item of its batch.
    /// </summary>
    public interface IBatchDeletePrescriptionServiceWorkflow : IBatchWorkflow
    {
    }
}

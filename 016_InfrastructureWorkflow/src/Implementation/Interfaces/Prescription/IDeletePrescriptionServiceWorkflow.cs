using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Deletes a prescription service.
    /// </summary>
    public interface IDeletePrescriptionServiceWorkflow : ISlaveWorkflow
    {
    }
}

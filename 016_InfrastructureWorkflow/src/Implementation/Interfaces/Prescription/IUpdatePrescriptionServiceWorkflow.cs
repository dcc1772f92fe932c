using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Updates a prescription service.
    /// </summary>
    public interface IUpdatePrescriptionServiceWorkflow : ISlaveWorkflow
    {
    }
}

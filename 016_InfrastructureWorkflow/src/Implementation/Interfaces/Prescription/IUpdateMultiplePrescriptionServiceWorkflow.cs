using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Updates several prescription services.
    /// </summary>
    public interface IUpdateMultiplePrescriptionServiceWorkflow : ISlaveWorkflow
    {
    }
}

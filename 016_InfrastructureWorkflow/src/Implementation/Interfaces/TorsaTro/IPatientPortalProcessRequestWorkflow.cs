using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.TorsaTro
{
    /// <summary>
    /// Processes a refill request from the patient portal.
    /// </summary>
    public interface IPatientPortalProcessRequestWorkflow : ISlaveWorkflow
    {
    }
}

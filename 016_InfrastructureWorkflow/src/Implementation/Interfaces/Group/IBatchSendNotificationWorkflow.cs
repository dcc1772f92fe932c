using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Group
{
    /// <summary>
    /// Sends one notification per item of its batch.
    /// </summary>
    public interface IBatchSendNotificationWorkflow : IBatchWorkflow
    {
    }
}

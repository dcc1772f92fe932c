using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Group
{
    /// <summary>
    /// Sends the transactions of a group.
    /// </summary>
    public interface IGroupBatchTransactionWorkflow : IBatchWorkflow
    {
    }
}

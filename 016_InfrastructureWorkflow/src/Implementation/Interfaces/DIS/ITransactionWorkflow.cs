using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.DIS
{
    /// <summary>
    /// Sends a DIS transaction.
    /// </summary>
    public interface ITransactionWorkflow : ISlaveWorkflow
    {
    }
}

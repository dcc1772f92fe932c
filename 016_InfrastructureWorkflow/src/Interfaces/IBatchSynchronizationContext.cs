using Infrastructure.Common.Interfaces;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Thread pool that runs the background batch workflows (registered as a singleton).
    /// </summary>
    public interface IBatchSynchronizationContext : ISynchronizationContext
    {
    }
}

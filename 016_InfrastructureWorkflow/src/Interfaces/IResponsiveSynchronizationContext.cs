using Infrastructure.Common.Interfaces;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Thread pool that runs the interactive workflows (registered as a singleton).
    /// </summary>
    public interface IResponsiveSynchronizationContext : ISynchronizationContext
    {
    }
}

namespace Infrastructure.Server.Interface
{
    /// <summary>
    /// Registry of the workflow server nodes.
    /// </summary>
    public interface IWorkflowServerCache : IServerCacheBase
    {
    }
}

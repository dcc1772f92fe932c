using Infrastructure.Cache;
using Infrastructure.Server.Interface;
using Monitoring.DataContract;

namespace Infrastructure.Server.Cache
{
    // This class is used to push workflow server health state to Redis Server
    public class WorkflowServerHealthCheckCache : IWorkflowServerHealthCheckCache
    {
        private readonly ICache _cache;
        private string CacheKeyTemplate = "WorkflowServerHealthCheck:{0}";

        public WorkflowServerHealthCheckCache(ICache cache)
        {
            _cache = cache;
        }

        public void AddUpdateWorkflowServerHealthCheck(WorkflowServerMonitoringData monitoringData)
        {
            var key = GetKey(monitoringData.EndPoint);
            _cache.AddKeyValue(key, monitoringData);
        }

        private string GetKey(string host)
        {
            return string.Format(CacheKeyTemplate, host);
        }
    }
}

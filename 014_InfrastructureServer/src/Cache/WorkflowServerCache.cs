using Infrastructure.Cache;
using Infrastructure.Server.Interface;

namespace Infrastructure.Server.Cache
{
    // This class is used to push workflow server state to Redis Server
    public class WorkflowServerCache : ServerCacheBase, IWorkflowServerCache
    {
        private const string EndpointPort = "8080";

        public WorkflowServerCache(ICache cache) : base(cache)
        {
        }

        public override string ServerEndpoint => $"{GetLocalIpAddress()}:{EndpointPort}";
        protected override string ServerRecord => "WorkflowServer:{0}:{1}";
        protected override string ServerHostList => "WorkflowServer:HostList";
        protected override string ServerActiveHostList => "WorkflowServer:ActiveHostList";
    }
}

/*
 * Adds or updates a workflow server health check entry from monitoring data.
 */
using Monitoring.DataContract;

namespace Infrastructure.Server.Interface
{
    public interface IWorkflowServerHealthCheckCache
    {
        void AddUpdateWorkflowServerHealthCheck(WorkflowServerMonitoringData monitoringData);
    }
}

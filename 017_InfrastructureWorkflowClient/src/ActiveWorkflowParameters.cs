/*
 * Bundles a workflow data context, fixed when the object is built, with activate, deactivate and
 * view-switching flags and a counter, as settable options passed between callers.
 */
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    public class ActiveWorkflowParameters
    {
        public ActiveWorkflowParameters(IWorkflowDataContext workflowDataContext)
        {
            Workflow = workflowDataContext;
        }

        public IWorkflowDataContext Workflow { get; private set; }

        public bool Activate { get; set; }

        public bool Deactivate { get; set; }

        public bool IgnoreSwitchingView { get; set; }

        public int TimeoutActivationProxyExceptionCount { get; set; }
    }
}

/*
 * Carries a view state paired with a workflow data context; State is fixed at construction, while
 * WorkflowDataContext has a public setter and can be swapped afterwards.
 */
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    public class RefreshStateArgs
    {
        public RefreshStateArgs(ViewState state, IWorkflowDataContext workflowDataContext)
        {
            State = state;
            WorkflowDataContext = workflowDataContext;
        }

        public ViewState State { get; private set; }

        public IWorkflowDataContext WorkflowDataContext { get; set; }
    }
}

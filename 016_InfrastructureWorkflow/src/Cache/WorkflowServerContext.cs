/*
 * Process-wide static workflow server name that any code can read and set.
 */
namespace Infrastructure.Workflow.Cache
{
    public static class WorkflowServerContext
    {
        public static string WorkflowServer { get; set; }
    }
}

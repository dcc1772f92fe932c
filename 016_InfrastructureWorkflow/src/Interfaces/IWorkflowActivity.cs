using System.Activities;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Interface Build new activity
    /// </summary>
    public interface IWorkflowActivity
    {
        /// <summary>
        /// Get the activity information
        /// </summary>
        /// <returns></returns>
        Activity GetActivity();
    }
}

using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Interface to get an instance of IWorkflowActivity.
    /// </summary>
    public interface IWorkflowResolver
    {
        /// <summary>
        /// Get a fresh instance of workflow activity.
        /// </summary>
        /// <param name="type">The workflow type.</param>
        /// <returns>A fresh instance .</returns>
        IWorkflowActivity GetWorkflow(Type type);
    }
}

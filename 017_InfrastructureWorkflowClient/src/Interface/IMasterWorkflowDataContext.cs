using System.Collections.Generic;

using Infrastructure.Common.Event;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IMasterWorkflowDataContext
    /// </summary>
    public interface IMasterWorkflowDataContext : IWorkflowDataContext
    {
        /// <summary>
        /// Gets or sets the on workflow notification available.
        /// </summary>
        /// <value>The on workflow notification available.</value>
        IMultiThreadEvent<WorkflowNotificationAvailable> OnWorkflowNotificationAvailable { get; set; }

        /// <summary>
        /// Gets or sets the on workflow removed notification
        /// </summary>
        /// <value>The on workflow removed notification.</value>
        IMultiThreadEvent<List<WorkflowNotificationRemoved>> OnWorkflowNotificationRemoved { get; set; }
    }
}

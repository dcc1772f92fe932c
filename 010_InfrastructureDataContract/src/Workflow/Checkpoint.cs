using System;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// A latency checkpoint of a workflow instance: the activity of a <see cref="CheckpointDefinition"/>
    /// tracked in one workflow instance.
    /// </summary>
    public class Checkpoint
    {
        /// <summary>
        /// Gets or sets the name of the tracked activity.
        /// </summary>
        public string ActivityName { get; set; }

        /// <summary>
        /// Gets or sets the id of the workflow instance that runs the activity.
        /// </summary>
        public Guid WorkflowInstanceId { get; set; }
    }
}

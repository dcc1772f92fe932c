using System;

namespace Infrastructure.Workflow.Client.Argument
{
    /// <summary>
    /// WorkflowClientConnectArgument
    /// </summary>
    public class WorkflowClientConnectArgument
    {
        /// <summary>
        /// Gets or sets the connect count.
        /// </summary>
        /// <value>The connect count.</value>
        public int ConnectCount { get; set; }

        /// <summary>
        /// Gets or sets the client unique identifier.
        /// </summary>
        /// <value>The client unique identifier.</value>
        public Guid ClientUniqueId { get; set; }
    }
}

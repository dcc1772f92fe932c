using System;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowProxyBase
    /// </summary>
    public interface IWorkflowProxyBase
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Gets or sets the key identifier for proxy.
        /// </summary>
        /// <value>The key unique jidentifier.</value>
        Guid KeyIdentifier { get; set; }
        
    }
}

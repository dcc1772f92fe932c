using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IOwnershipWorkflowDataContext
    /// </summary>
    public interface IOwnershipWorkflowDataContext
    {
        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The owner.</value>
        WorkflowOwner Owner { get; }

        /// <summary>
        /// Determines whether [is owner] [the specified user identifier].
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <returns><c>true</c> if [is owner] [the specified user identifier]; otherwise, <c>false</c>.</returns>
        bool IsOwner(Guid userId);

        /// <summary>
        /// Determines whether this instance has owner.
        /// </summary>
        /// <returns><c>true</c> if this instance has owner; otherwise, <c>false</c>.</returns>
        bool HasOwner();
    }
}

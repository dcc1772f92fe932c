/*
 * Carries a user's unique id as event data. The getter-only property is fixed at construction.
 */
using System;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowKickUserArgs : EventArgs
    {
        public WorkflowKickUserArgs(Guid userUniqueId)
        {
            UserUniqueId = userUniqueId;
        }
        public Guid UserUniqueId { get; }
    }
}

/*
 * Names three client states of a workflow, valued 0, 1 and 2 by declaration order.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow.Enums
{
	public enum WorkflowClientState
	{
        Created,
        PendingRemoval,
        Removed
    }
}

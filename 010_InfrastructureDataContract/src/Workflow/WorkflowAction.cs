/*
 * Names three kinds of change: Add is 0, Update is 1 and Delete is 2.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    public enum WorkflowAction
    {
        Add,
        Update,
        Delete
    }
}

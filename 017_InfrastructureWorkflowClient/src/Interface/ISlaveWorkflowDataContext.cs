namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// Data context of a slave workflow, with the owner of its item.
    /// </summary>
    public interface ISlaveWorkflowDataContext : IWorkflowDataContext, IOwnershipWorkflowDataContext
    {
    }
}

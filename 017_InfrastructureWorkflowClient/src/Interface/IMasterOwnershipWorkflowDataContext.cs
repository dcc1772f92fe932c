namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// Data context of a master workflow, with its notification events and the owner of its item.
    /// </summary>
    public interface IMasterOwnershipWorkflowDataContext : IMasterWorkflowDataContext, IOwnershipWorkflowDataContext
    {
    }
}

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// A slave workflow that runs one workflow per item of its batch.
    /// </summary>
    public interface IBatchWorkflow : ISlaveWorkflow
    {
    }
}

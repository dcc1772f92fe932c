namespace Infrastructure.Workflow.Client.Interface.Transaction
{
    /// <summary>
    /// Interface for the slave proxy of a single transaction workflow
    /// </summary>
    public interface ITransactionWorkflowProxy : IWorkflowEntityProxyBase
    {
    }
}

using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Group
{
    /// <summary>
    /// The transaction group consultation: the master workflow of the group's transactions.
    /// </summary>
    public interface IConsultTransactionGroupWorkflow : IMasterWorkflow
    {
    }
}

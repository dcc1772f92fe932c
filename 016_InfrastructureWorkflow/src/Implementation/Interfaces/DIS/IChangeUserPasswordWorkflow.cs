using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.DIS
{
    /// <summary>
    /// Changes the DIS password of the user.
    /// </summary>
    public interface IChangeUserPasswordWorkflow : IMasterWorkflow
    {
    }
}

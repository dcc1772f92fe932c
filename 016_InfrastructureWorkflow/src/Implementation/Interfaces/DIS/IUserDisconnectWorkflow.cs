using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.DIS
{
    /// <summary>
    /// Disconnects the user from the DIS.
    /// </summary>
    public interface IUserDisconnectWorkflow : IMasterWorkflow
    {
    }
}

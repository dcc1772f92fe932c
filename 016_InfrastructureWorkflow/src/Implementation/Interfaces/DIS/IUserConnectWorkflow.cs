using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.DIS
{
    /// <summary>
    /// Connects the user to the DIS.
    /// </summary>
    public interface IUserConnectWorkflow : IMasterWorkflow
    {
    }
}

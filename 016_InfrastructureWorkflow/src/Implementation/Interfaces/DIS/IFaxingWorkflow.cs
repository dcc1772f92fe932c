using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.DIS
{
    /// <summary>
    /// Sends and receives faxes.
    /// </summary>
    public interface IFaxingWorkflow : IMasterWorkflow
    {
    }
}

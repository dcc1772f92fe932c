using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.DIS
{
    /// <summary>
    /// Manages the preferences of the user.
    /// </summary>
    public interface IUserPreferenceWorkflow : IMasterWorkflow
    {
    }
}

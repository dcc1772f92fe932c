using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// Manages the dashboard tiles of a patient.
    /// </summary>
    public interface IManageDashboardTileWorkflow : IMasterWorkflow
    {
    }
}

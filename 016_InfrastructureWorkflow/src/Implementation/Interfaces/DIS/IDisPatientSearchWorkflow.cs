using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.DIS
{
    /// <summary>
    /// Searches a patient in the DIS.
    /// </summary>
    public interface IDisPatientSearchWorkflow : IMasterWorkflow
    {
    }
}

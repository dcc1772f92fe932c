using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Manages the balance owing of a patient.
    /// </summary>
    public interface IManageBalanceOwingWorkflow : IMasterWorkflow
    {
    }
}

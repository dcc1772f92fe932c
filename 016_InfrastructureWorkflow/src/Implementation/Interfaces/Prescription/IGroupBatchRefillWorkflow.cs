using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Refills the prescriptions of a group.
    /// </summary>
    public interface IGroupBatchRefillWorkflow : IBatchWorkflow
    {
    }
}

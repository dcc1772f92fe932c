using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Group
{
    /// <summary>
    /// Prints the labels of a patient group.
    /// </summary>
    public interface IBatchPrintingWorkflow : ISlaveWorkflow
    {
    }
}

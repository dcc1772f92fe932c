using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Printing
{
    /// <summary>
    /// Prints patient labels within a patient consultation.
    /// </summary>
    public interface IPrintingWorkflow : ISlaveWorkflow
    {
    }
}

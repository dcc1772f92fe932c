using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Dispenser
{
    /// <summary>
    /// Sends prescriptions to the PacMed dispenser.
    /// </summary>
    public interface ISendToPacmedWorkflow : ISlaveWorkflow
    {
    }
}

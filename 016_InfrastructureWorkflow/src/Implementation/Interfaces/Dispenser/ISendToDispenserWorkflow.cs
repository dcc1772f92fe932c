using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Dispenser
{
    /// <summary>
    /// Sends prescriptions to a dispenser.
    /// </summary>
    public interface ISendToDispenserWorkflow : IMasterWorkflow
    {
    }
}

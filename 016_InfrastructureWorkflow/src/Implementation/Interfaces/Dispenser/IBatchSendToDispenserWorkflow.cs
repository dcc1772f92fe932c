using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Dispenser
{
    /// <summary>
    /// Sends one prescription per item of its batch to a dispenser.
    /// </summary>
    public interface IBatchSendToDispenserWorkflow : IBatchWorkflow
    {
    }
}

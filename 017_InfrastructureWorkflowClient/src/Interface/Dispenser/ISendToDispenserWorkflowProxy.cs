using Pharmacy.DataContract.Dispenser;

namespace Infrastructure.Workflow.Client.Interface.Dispenser
{
    /// <summary>
    /// Interface ISendToDispenserWorkflowProxy
    /// </summary>
    /// <seealso cref="Infrastructure.Workflow.Client.Interface.IWorkflowEntityProxyBase" />
    public interface ISendToDispenserWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Sends to dispenser.
        /// </summary>
        /// <param name="sendToDispenserDataContract">The send to dispenser data contract.</param>
        IWorkflowDataContext SendToPackagingDispenser(SendToDispenserDataContract sendToDispenserDataContract);
    }
}

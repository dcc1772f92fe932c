namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// Exposes the transaction screen's workflow state to other modules.
    /// </summary>
    public interface IPrescriptionTransactionViewModel : IContainerViewModel
    {
        /// <summary>
        /// Checks if in pending workflow if true the Pending Prescription List will be reloading in Home module
        /// </summary>
        /// <returns>The IsPendingWorkflow</returns>
        bool IsPendingWorkflow { get; }
    }
}

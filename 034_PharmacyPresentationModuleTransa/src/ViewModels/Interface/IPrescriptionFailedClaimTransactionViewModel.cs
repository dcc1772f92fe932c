namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// Pending prescription transactions of the failed-claim section.
    /// </summary>
    public interface IPrescriptionFailedClaimTransactionViewModel : IPrescriptionTransactionViewModel
    {
    }
}

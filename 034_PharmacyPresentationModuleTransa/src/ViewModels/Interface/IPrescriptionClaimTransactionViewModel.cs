namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// Pending prescription transactions of the claim section.
    /// </summary>
    public interface IPrescriptionClaimTransactionViewModel : IPrescriptionTransactionViewModel
    {
    }
}

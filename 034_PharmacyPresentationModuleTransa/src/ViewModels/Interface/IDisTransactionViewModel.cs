namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// Pending prescription transactions of the DIS section.
    /// </summary>
    public interface IDisTransactionViewModel : IPrescriptionTransactionViewModel
    {
    }
}

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    /// <summary>
    /// A detail (leaf) entry of the transaction tree; the tree's style selector gives these
    /// entries the detail item style.
    /// </summary>
    public interface ITransactionDetailTreeItemViewModel
    {
    }
}

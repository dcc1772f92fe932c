using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// Panel that lists the pending transactions to delete.
    /// </summary>
    public interface IManageTransactionViewModel : IContainerViewModel
    {
    }
}

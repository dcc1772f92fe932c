using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// List of the electronic renewal requests (eRAR) of the transaction screen.
    /// </summary>
    public interface IERarTransactionViewModel : IContainerViewModel
    {
    }
}

using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// Confirmation shown before the DIS transactions are sent; it raises a
    /// DisTransactionConfirmationCloseEvent with the button that closed it.
    /// </summary>
    public interface IDisTransactionConfirmationViewModel : IContainerViewModel
    {
    }
}

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The popup view model that confirms the reception of automatic dispenser transactions.
    /// </summary>
    public interface IAutomaticDispensersTransactionsConfirmReceptionViewModel : IConfirmationPopupViewModel
    {
    }
}

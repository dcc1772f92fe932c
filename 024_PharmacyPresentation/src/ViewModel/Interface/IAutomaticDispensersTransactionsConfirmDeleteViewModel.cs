namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The popup view model that confirms deleting automatic dispenser transactions.
    /// </summary>
    public interface IAutomaticDispensersTransactionsConfirmDeleteViewModel : IConfirmationPopupViewModel
    {
    }
}

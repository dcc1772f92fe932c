namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The popup view model that confirms deleting messages.
    /// </summary>
    public interface IConfirmDeleteMessagesViewModel : IConfirmationPopupViewModel
    {
    }
}

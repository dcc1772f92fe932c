namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The popup view model that confirms removing a patient link.
    /// </summary>
    public interface IConfirmRemovePatientLinkViewModel : IConfirmationPopupViewModel
    {
    }
}

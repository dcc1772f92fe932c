using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The confirmation popup view model, as its callers see it.
    /// </summary>
    public interface IConfirmationPopupViewModel : IComposite
    {
    }
}

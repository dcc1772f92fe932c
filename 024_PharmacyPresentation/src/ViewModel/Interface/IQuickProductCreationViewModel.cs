using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The quick product creation view model, as its callers see it.
    /// </summary>
    public interface IQuickProductCreationViewModel : IComposite
    {
    }
}

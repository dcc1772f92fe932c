using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The add pack view model, as its callers see it.
    /// </summary>
    public interface IAddPackViewModel : IComposite
    {
    }
}

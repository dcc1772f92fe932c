
namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The product search view model, as its callers see it.
    /// </summary>
    public interface IProductSearchViewModel : IProductSearchBaseViewModel
    {
    }
}

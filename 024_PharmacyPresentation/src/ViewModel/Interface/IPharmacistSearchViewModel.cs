
namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The pharmacist search view model, as its callers see it.
    /// </summary>
    public interface IPharmacistSearchViewModel : IPrescriberSearchViewModel
    {
    }
}

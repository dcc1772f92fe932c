using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The category search view model, as its callers see it.
    /// </summary>
    public interface ICategorySearchViewModel : IAutoCompleteSearchViewModel<CategoryThirdPartyDisplayDataContract>
    {
    }
}

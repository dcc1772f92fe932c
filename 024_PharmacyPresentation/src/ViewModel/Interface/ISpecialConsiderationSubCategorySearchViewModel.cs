using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The special consideration sub category search view model, as its callers see it.
    /// </summary>
    public interface ISpecialConsiderationSubCategorySearchViewModel : IAutoCompleteSearchViewModel<CategoryThirdPartyDisplayDataContract>
    {
    }
}

using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The product search base view model, as its callers see it.
    /// </summary>
    public interface IProductSearchBaseViewModel : IAutoCompleteSearchViewModel<SearchProductResultItemDataContract>
    {
    }
}

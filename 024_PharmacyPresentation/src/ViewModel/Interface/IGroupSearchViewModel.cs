using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The group search view model, as its callers see it.
    /// </summary>
    public interface IGroupSearchViewModel : IAutoCompleteSearchViewModel<GroupSearchResultDataContract>
    {
    }
}

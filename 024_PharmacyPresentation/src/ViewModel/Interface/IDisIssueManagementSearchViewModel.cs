/*
 * Declares an autocomplete search over detected issue management entries, with a callback that
 * receives the aggregated search result.
 */
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Search;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisIssueManagementSearchViewModel :
        IAutoCompleteSearchViewModel<DetectedIssueManagementDataContract>
    {
        void SearchCallback(
            AggregateSearchResultDataContract<DetectedIssueManagementDataContract> result);
    }
}

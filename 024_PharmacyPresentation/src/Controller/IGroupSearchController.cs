/*
 * Declares group operations: a search that uses a callback, a synchronous next-page load with the
 * same criteria type, and a read of one group by unique id that also uses a callback.
 */
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Group;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IGroupSearchController
    {
        void SearchGroup(SearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<GroupSearchResultDataContract>> callback, bool direct);

        AggregateSearchResultDataContract<GroupSearchResultDataContract> SearchGroupLoadNextPage(SearchCriteriaDataContract searchCriteria);

        void ReadGroup(Guid groupUniqueId, Action<GroupDataContract> callback);
    }
}

/*
 * Searches groups and reads single groups through a group service client. Searches pass through a
 * shared static search controller with the caller's callback and direct flag. Group reads go
 * through a static queue. SearchGroupLoadNextPage makes the same service call and returns its
 * result directly.
 */
using System;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Group;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    public class GroupSearchController : IGroupSearchController
    {
        private readonly Func<IGroupServiceSimpleClient> _groupServiceClientFactory;
        /// <summary>
        /// Static, so every instance sends its searches through one search controller.
        /// </summary>
        private static readonly SearchController SearchController = new SearchController();
        /// <summary>
        /// The list is static, so group reads from every instance go through one queue.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("GroupSearchController.ReadGroup");

        public GroupSearchController(Func<IGroupServiceSimpleClient> groupServiceClientFactory)
        {
            _groupServiceClientFactory = groupServiceClientFactory;
        }

        public void SearchGroup(SearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<GroupSearchResultDataContract>> callback, bool direct)
        {
            SearchController.Search(searchCriteria, SearchGroup, callback, direct);
        }

        private AggregateSearchResultDataContract<GroupSearchResultDataContract> SearchGroup(SearchCriteriaDataContract searchCriteria)
        {
            return _groupServiceClientFactory().SearchGroup(searchCriteria);
        }

        /// <summary>
        /// The same service call as the private SearchGroup, but its result is returned to the
        /// caller instead of going through the search controller and a callback.
        /// </summary>
        public AggregateSearchResultDataContract<GroupSearchResultDataContract> SearchGroupLoadNextPage(SearchCriteriaDataContract searchCriteria)
        {
            return _groupServiceClientFactory().SearchGroup(searchCriteria);
        }

        /// <summary>
        /// Reads the group through the queue; the callback gets the group read.
        /// </summary>
        public void ReadGroup(Guid groupUniqueId, Action<GroupDataContract> callback)
        {
            // The group id itself is what gets enqueued, and ReadGroupFromService receives it when
            // the queue runs.
            QueueableControllers[0].Enqueue(groupUniqueId, ReadGroupFromService, callback);
        }

        private GroupDataContract ReadGroupFromService(Guid groupUniqueId)
        {
            return _groupServiceClientFactory().ReadGroup(groupUniqueId);
        }
    }
}

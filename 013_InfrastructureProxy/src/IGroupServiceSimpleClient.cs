using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Group;
using System;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IGroupServiceSimpleClient
    {
        /// <summary>
        /// Creates a new group.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Group uniqueId</returns>
        Guid CreateGroup(GroupDataContract request);
        
        /// <summary>
        /// A method to retrieve all groups.  Used for search by name.
        /// </summary>
        /// <returns>list of groups sorted alphabetically by name</returns>
        GroupsDataContract GetAllGroups();
        
        /// <summary>
        /// Gets all groups of patient.
        /// </summary>
        /// <param name="request">The patient's uniqueid</param>
        /// <returns>Collection containing list of groups</returns>
        IEnumerable<GroupDataContract> GetPatientGroups(Guid request);
        
        /// <summary>
        /// Reads the group.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>Group</returns>
        GroupDataContract ReadGroup(Guid uniqueId);
        
        /// <summary>
        /// Method to search for Group.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Aggregate search result</returns>
        AggregateSearchResultDataContract<GroupSearchResultDataContract> SearchGroup(SearchCriteriaDataContract request);
    }
}

/*
 * Search criteria type for administration routes that adds no members of its own to
 * SearchCriteriaDataContract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Search;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class AdministrationRouteSearchCriteriaDataContract: SearchCriteriaDataContract
    {
    }
}

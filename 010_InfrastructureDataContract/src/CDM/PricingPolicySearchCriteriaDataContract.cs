/*
 * Search criteria for pricing policies; it adds no members to the inherited criteria.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Search;
    using System.Runtime.Serialization;

    [DataContract]
    public class PricingPolicySearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

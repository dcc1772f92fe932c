using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// ThirdParty search criteria data contract.
    /// </summary>
    /// <seealso cref="SearchCriteriaDataContract" />
    [DataContract]
    public class ThirdPartySearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

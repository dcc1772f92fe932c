/*
 * Search criteria for cards; it adds nothing to the inherited base criteria.
 */
using Infrastructure.DataContract.Search;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CardSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

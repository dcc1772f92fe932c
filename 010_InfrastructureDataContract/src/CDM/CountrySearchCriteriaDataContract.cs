/*
 * Gives country searches their own serializable criteria type, adding nothing to the inherited
 * search criteria members.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CountrySearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

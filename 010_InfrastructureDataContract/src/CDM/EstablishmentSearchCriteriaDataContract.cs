/*
 * Gives establishment searches their own serializable criteria type, with no members beyond the
 * inherited search criteria.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class EstablishmentSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

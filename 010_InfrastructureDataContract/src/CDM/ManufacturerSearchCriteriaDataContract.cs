/*
 * Search criteria for manufacturers, adding nothing to the shared search criteria fields.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ManufacturerSearchCriteriaDataContract : SearchCriteriaDataContract
    {

    }
}

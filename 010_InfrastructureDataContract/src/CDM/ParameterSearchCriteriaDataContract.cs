using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Parameter search criteria Data Contract
    /// </summary>
    [DataContract]
    public class ParameterSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Warning Code Search Criteria
    /// </summary>
    [DataContract]
    public class WarningCodeSearchCriteriaDataContract : SearchCriteriaDataContract { }
}

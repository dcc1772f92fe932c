using Infrastructure.DataContract.Search;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Specify the search cretaria for the domain repository.
    /// Pagination included. Mandatory. Order by standard fields Asc or Desc.
    /// If no order is provided, the default is orderd by name Asc
    /// </summary>
    [DataContract]
    public class DomainSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

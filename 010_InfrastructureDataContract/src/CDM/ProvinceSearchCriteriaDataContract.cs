using System.Runtime.Serialization;
using Infrastructure.DataContract.Search;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Resources;
using Infrastructure.DataContract.CDM;
using System.Diagnostics.CodeAnalysis;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Defines the ProvinceSearchCriteriaDataContract class.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class ProvinceSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}

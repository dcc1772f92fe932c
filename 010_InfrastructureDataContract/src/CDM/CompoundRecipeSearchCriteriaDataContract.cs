/*
 * Extends the shared search criteria with a nullable active filter, so a request can leave the
 * filter unset as null.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CompoundRecipeSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public bool? FilterByActive { get; set; }
    }
}

/*
 * Adds an optional ClassificationType filter to the shared search criteria; because it is
 * nullable, it can be left unset.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ClassificationSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public ClassificationType? FilterByClassificationType { get; set; }
    }
}

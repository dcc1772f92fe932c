/*
 * Search criteria for packs with two optional filters.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmPackSearchCriteriaDataContract : SearchCriteriaDataContract
    {

        /// <summary>
        /// Nullable, so a caller can leave this filter unset as well as ask for true or false.
        /// </summary>
        [DataMember]
        public bool? FilterByActive { get; set; }

        [DataMember]
        public bool? FilterByInventoryManaged { get; set; }
    
    }
}

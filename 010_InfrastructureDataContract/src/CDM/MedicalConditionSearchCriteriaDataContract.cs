/*
 * Search criteria for medical conditions, adding a code-set filter flag and a third party's unique
 * id to narrow the results.
 */
using System;
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class MedicalConditionSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public bool FilterByCodeSet { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
    }
}

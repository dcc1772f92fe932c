/*
 * Extends the generic search criteria with a third party id to filter on and the province of the
 * current context, neither of which is nullable.
 */
using System;
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    public class CategoryThirdPartySearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public Guid FilterByThirdPartyUniqueId { get; set; }

        [DataMember]
        public EnumCanadaProvince CurrentContextProvince { get; set; }
    }
}

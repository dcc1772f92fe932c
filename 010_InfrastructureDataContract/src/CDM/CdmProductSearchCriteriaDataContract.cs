/*
 * Search criteria for CDM product lookups that add third-party, date, search type, pack and active
 * filters to the shared search criteria, and can be converted into the general product search
 * criteria.
 */
using Infrastructure.DataContract.Search;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmProductSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public List<Guid> ThirdPartyUniqueIdList { get; set; }

        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public byte SearchType { get; set; }

        [DataMember]
        public bool ExcludePack { get; set; }

        [DataMember]
        public bool? FilterByActive { get; set; }

        public ProductSearchCriteriaDataContract ToProductSearchCriteriaDataContract()
        {
            // Only some fields carry over: ThirdPartyUniqueIdList, SearchType and ExcludePack are
            // not copied, and a null Date becomes DateTime.MinValue through GetValueOrDefault;
            // keywords, paging and the other values come from the inherited criteria.
            return new ProductSearchCriteriaDataContract()
            {
                Date = Date.GetValueOrDefault(),
                FilterByActive = FilterByActive,
                Keywords = Keywords,
                PageSize = PageSize,
                PageNumber = PageNumber,
                Exceptions = Exceptions,
                SeparateWeightFromSearchProviders = SeparateWeightFromSearchProviders
            };
        }
    }
}

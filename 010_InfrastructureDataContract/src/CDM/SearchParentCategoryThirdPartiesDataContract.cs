/*
 * Carries a free-text search for parent categories of one third party, within the province of the
 * current context.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SearchParentCategoryThirdPartiesDataContract
    { 
        [DataMember]
        public string SearchString { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public EnumCanadaProvince CurrentContextProvince { get; set; }
    }
}

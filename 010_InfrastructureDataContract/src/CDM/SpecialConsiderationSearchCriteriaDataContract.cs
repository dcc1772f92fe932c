using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Defines the Data Contract Class for Special Consideration search criteria
    /// </summary>
    public class SpecialConsiderationSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// Gets and sets the special consideration type
        /// </summary>
        [DataMember]
        public SpecialConsiderationType? Type { get; set; }

        /// <summary>
        /// Gets and sets the ThirdParty unique id to filter the special consideration that attributed to this third party ...
        /// </summary>
        [DataMember]
        public Guid FilterByThirdPartyUniqueId { get; set; }
    }
}

/*
 * Extends the shared search criteria with filters by third-party Guid, by program-type Guid and by
 * an optional standard program type.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class SpecialProgramSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// Both Guid filters are non-nullable, so a filter left unset arrives as Guid.Empty rather
        /// than null.
        /// </summary>
        [DataMember]
        public Guid FilterByThirdPartyUniqueId { get; set; }

        [DataMember]
        public Guid FilterBySpecialProgramTypeUniqueId { get; set; }

        [DataMember]
        public StandardSpecialProgramType? FilterByStandardSpecialProgramType { get; set; }
    }
}

/*
 * Carries a list of pack Guids as the input for final pack redirection lookups.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class FinalPackRedirectionCriteriaDataContract
    {
        [DataMember]
        public List<Guid> PackUniqueIds { get; set; }
    }
}

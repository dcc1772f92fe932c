/*
 * Pairs a requested pack Guid with a nullable final redirection Guid, so a result can report null
 * when there is no redirection.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class FinalPackRedirectionResultDataContract
    {   
        [DataMember]
        public Guid RequestedPackUniqueId { get; set; }

        [DataMember]
        public Guid? FinalPackRedirectionUniqueId { get; set; }
    }
}

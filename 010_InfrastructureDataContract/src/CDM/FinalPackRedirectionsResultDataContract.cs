/*
 * Wraps a list of FinalPackRedirectionResultDataContract entries so that several pack results
 * travel in one message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class FinalPackRedirectionsResultDataContract
    {
        [DataMember]
        public List<FinalPackRedirectionResultDataContract> Results { get; set; }
    }
}

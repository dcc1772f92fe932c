/*
 * Carries one link between an application user and a disclaimer, by their unique ids, with the
 * last time that user accepted it, which may be null.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class ApplicationUserAcceptedDisclaimerDataContract : CdmDataContractBase
    {
        [DataMember]
        public DateTime? LastTimeDisclaimerWasAccepted { get; set; }

        [DataMember]
        public Guid ApplicationUserUniqueId { get; set; }

        [DataMember]
        public Guid DisclaimerUniqueId { get; set; }
    }
}

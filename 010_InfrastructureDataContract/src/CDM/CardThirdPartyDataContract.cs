/*
 * Pairs a card's unique id with a full third-party contract, with no validation or cloning.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CardThirdPartyDataContract
    {
        [DataMember]
        public Guid CardUniqueId { get; set; }
        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }
    }
}

/*
 * Pairs an establishment unique id with a health professional unique id; neither field carries
 * validation attributes.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class MatchHealthProfessionalWithEstablishmentDataContract
    {
        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }

        [DataMember]
        public Guid HealthProfessionalUniqueId { get; set; }
    }
}

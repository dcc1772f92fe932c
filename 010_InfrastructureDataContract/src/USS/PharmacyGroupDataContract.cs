/*
 * Describes a named group of pharmacies tied to one external service by id and type, with optional
 * PPC identifiers.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.USS.Enum;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class PharmacyGroupDataContract : DataContractBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid ServiceUniqueId { get; set; }

        [DataMember]
        public ExternalServiceType ServiceType { get; set; }

        /// <summary>
        /// This count is a separate member, not computed from Pharmacies, so it can be set when
        /// that array is left empty.
        /// </summary>
        [DataMember]
        public int PharmaciesCount { get; set; }

        [DataMember]
        public PharmacyDataContract[] Pharmacies { get; set; }

        /// <summary>
        /// These two are nullable and stay null when the group has no PPC link.
        /// </summary>
        [DataMember]
        public long? PpcTenantId { get; set; }

        [DataMember]
        public Guid? PpcUniqueId { get; set; }
    }
}

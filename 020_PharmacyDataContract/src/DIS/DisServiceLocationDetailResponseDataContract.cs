/*
 * Response describing one service location: name, facility, address, establishment type, status,
 * location codes, phone, mobile flag, responsible party and the Lds identifiers, each sent as a
 * data member.
 */
using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisServiceLocationDetailResponseDataContract : DisResponseDataContract
    {
        [DataMember]
        public string LocationName { get; set; }

        [DataMember]
        public string FacilityId { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string EstablishmentTypeCode { get; set; }

        /// <summary>
        /// This is a non-nullable Guid: when nothing sets it, it reads Guid.Empty, not null.
        /// </summary>
        [DataMember]
        public Guid EstablishmentTypeUniqueId { get; set; }

        [DataMember]
        public string StatusCode { get; set; }

        [DataMember]
        public string LocationCode { get; set; }

        /// <summary>
        /// LocationCodeDescription is a StringDataContract rather than a plain string like
        /// LocationCode.
        /// </summary>
        [DataMember]
        public StringDataContract LocationCodeDescription { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// This is a plain bool, so a response that never sets it reports false.
        /// </summary>
        [DataMember]
        public bool Mobile { get; set; }

        [DataMember]
        public string ResponsableId { get; set; }

        [DataMember]
        public string ResponsableName { get; set; }

        [DataMember]
        public string LdsId { get; set; }

        [DataMember]
        public string LdsCode { get; set; }

        [DataMember]
        public string LdsAssignName { get; set; }
  }
}

/*
 * Describes a service location, such as a designated pharmacy or a prescriber site, as a data
 * contract with address and contact text plus an optional pickup time. Both the prescription and
 * dispense contracts embed it and call Clone to copy it.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DisServiceLocationDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// A public field rather than a property. [DataMember] still makes the serializer include
        /// it, and Clone passes the same StringDataContract object to the copy.
        /// </summary>
        [DataMember]
        public StringDataContract EstablishmentType;

        [DataMember]
        public string FacilityId { get; set; }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Telephone { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public DateTime? PickupTime { get; set; }

        #region ICloneable Members

        public object Clone()
        {
            // Copies every member declared here plus Id and UniqueId. Each is a string, a nullable
            // date or the shared EstablishmentType.
            return new DisServiceLocationDataContract
                       {
                           Id = Id,
                           UniqueId = UniqueId,
                           FacilityId = FacilityId,
                           Name = Name,
                           Telephone = Telephone,
                           Address = Address,
                           City = City,
                           PostalCode = PostalCode,
                           StateProvince = StateProvince,
                           Country = Country,
                           Code = Code,
                           EstablishmentType = EstablishmentType,
                           PickupTime = PickupTime
                       };
        }

        #endregion
    }
}

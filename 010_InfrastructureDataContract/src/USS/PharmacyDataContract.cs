/*
 * Describes a pharmacy tenant with its display data, pharmacy system, address, identifier and
 * secret key, and the groups it belongs to.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.USS.Enum;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class PharmacyDataContract : DataContractBase
    {
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public string TenantName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public PharmacySystem System { get; set; }

        /// <summary>
        /// Each group in turn holds a Pharmacies array of this type, so a filled graph can nest in
        /// both directions.
        /// </summary>
        [DataMember]
        public PharmacyGroupDataContract[] Groups { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string SecretKey { get; set; }
    }
}

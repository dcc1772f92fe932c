/*
 * Describes one address entry inside a task item payload for both DataContract serialization and
 * Json.NET, under the camel-case names in its JsonProperty attributes. Each value travels with its
 * own bool flag, and three more flags mark the address's uses: primary, delivery and billing.
 * ToPatientDataContract turns these entries into the patient's home address. It reads Address1,
 * City, Province and PostalCode directly and consults only Address2Specified. It never reads the
 * use flags or the phone members.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadAddressDataContract
    {
        [DataMember]
        [JsonProperty("useForPrimary")]
        public bool UseForPrimary { get; set; }

        [DataMember]
        [JsonProperty("useForDelivery")]
        public bool UseForDelivery { get; set; }

        [DataMember]
        [JsonProperty("useForBilling")]
        public bool UseForBilling { get; set; }

        //Street Address 
        [DataMember]
        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [DataMember]
        [JsonProperty("address1Specified")]
        public bool Address1Specified { get; set; }

        //Apt/Unit/Suite #
        [DataMember]
        [JsonProperty("address2")]
        public string Address2 { get; set; }

        [DataMember]
        [JsonProperty("address2Specified")]
        public bool Address2Specified { get; set; }

        //City
        [DataMember]
        [JsonProperty("city")]
        public string City { get; set; }

        [DataMember]
        [JsonProperty("citySpecified")]
        public bool CitySpecified { get; set; }

        //Province
        [DataMember]
        [JsonProperty("province")]
        public EnumCanadaProvince? Province { get; set; }

        [DataMember]
        [JsonProperty("provinceSpecified")]
        public bool ProvinceSpecified { get; set; }

        //Postal Code
        [DataMember]
        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }

        [DataMember]
        [JsonProperty("postalCodeSpecified")]
        public bool PostalCodeSpecified { get; set; }

        [DataMember]
        [JsonProperty("phone")]
        public string Phone { get; set; }

        [DataMember]
        [JsonProperty("phoneSpecified")]
        public bool PhoneSpecified { get; set; }

        [DataMember]
        [JsonProperty("phoneExtension")]
        public string PhoneExtension { get; set; }

        [DataMember]
        [JsonProperty("phoneExtensionSpecified")]
        public bool PhoneExtensionSpecified { get; set; }

        /// <summary>
        /// Copies every member into a new instance. All members are strings, bools or a nullable
        /// enum, so this member-by-member copy shares nothing with the source that can change. The
        /// return type is object, so callers cast the result back with as.
        /// </summary>
        public object Clone()
        {
            return new TaskItemPayloadAddressDataContract
            {
                UseForPrimary = UseForPrimary,
                UseForDelivery = UseForDelivery,
                UseForBilling = UseForBilling,
                Address1 = Address1,
                Address1Specified = Address1Specified,
                Address2 = Address2,
                Address2Specified = Address2Specified,
                City = City,
                CitySpecified = CitySpecified,
                Province = Province,
                ProvinceSpecified = ProvinceSpecified,
                PostalCode = PostalCode,
                PostalCodeSpecified = PostalCodeSpecified,
                Phone = Phone,
                PhoneSpecified = PhoneSpecified,
                PhoneExtension = PhoneExtension,
                PhoneExtensionSpecified = PhoneExtensionSpecified,
            };
        }
    }
}

/*
 * Holds the JSON payload for an administrative professional service, with French and English
 * titles, optional product and pack keys and a prescriber key, and converts it to and from JSON
 * text with Newtonsoft. Serialize and Deserialize map a null object and null or blank text to each
 * other, and IsClaimOnly classifies a payload by its service type.
 */
using Infrastructure.DataContract.ProfessionalService.Enum;
using Newtonsoft.Json;
using System;

namespace Pharmacy.DataContract.ProfessionalService
{
    public class AdministrativeServicePayloadData
    {
        #region Properties
        /// <summary>
        /// These attribute names are the wire format: renaming a C# property keeps stored payloads
        /// readable, but changing an attribute string does not.
        /// </summary>
        [JsonProperty("administrativeServiceType")]
        public ProfessionalServiceAdministrativeServiceType AdministrativeServiceType { get; set; }

        [JsonProperty("clinicalServiceTitleFr")]
        public string ClinicalServiceTitleFr { get; set; }

        [JsonProperty("clinicalServiceTitleEn")]
        public string ClinicalServiceTitleEn { get; set; }

        [JsonProperty("clinicalServiceSubTypeTitleFr")]
        public string ClinicalServiceSubTypeTitleFr { get; set; }

        [JsonProperty("clinicalServiceSubTypeTitleEn")]
        public string ClinicalServiceSubTypeTitleEn { get; set; }

        [JsonProperty("clinicalServiceId")]
        public string ClinicalServiceId { get; set; }

        [JsonProperty("clinicalServiceSubTypeUniqueId")]
        public Guid? ClinicalServiceSubTypeUniqueId { get; set; }

        [JsonProperty("productUniqueId")]
        public Guid? ProductUniqueId { get; set; }

        [JsonProperty("productIdentifier")]
        public string ProductIdentifier { get; set; }

        [JsonProperty("productPackUniqueId")]
        public Guid? ProductPackUniqueId { get; set; }

        /// <summary>
        /// Unlike the other keys, this Guid is not nullable, so a value is always written when
        /// serializing.
        /// </summary>
        [JsonProperty("prescriberUniqueId")]
        public Guid PrescriberUniqueId { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("daysSupply")]
        public short? DaysSupply { get; set; }
        #endregion
    }

    public static class AdministrativeServicePayloadDataExtensions
    {
        #region Methods
        /// <summary>
        /// This is not an extension method, so it is called through the static class. Null, empty
        /// or whitespace-only text returns null before JsonConvert is called.
        /// </summary>
        public static AdministrativeServicePayloadData Deserialize(string administrativeServicePayloadData)
        {
            if (string.IsNullOrWhiteSpace(administrativeServicePayloadData))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<AdministrativeServicePayloadData>(administrativeServicePayloadData);
        }

        /// <summary>
        /// A null payload gives null text, mirroring Deserialize, so a missing payload round-trips
        /// as null.
        /// </summary>
        public static string Serialize(this AdministrativeServicePayloadData administrativeServicePayloadData)
        {
            if (administrativeServicePayloadData == null)
            {
                return null;
            }

            return JsonConvert.SerializeObject(administrativeServicePayloadData);
        }
        /// <summary>
        /// Returns true only for a non-null payload of type ReceiveClaimIdFromThirdParty. A null
        /// payload gives false rather than throwing.
        /// </summary>
        public static bool IsClaimOnly(this AdministrativeServicePayloadData administrativeServicePayloadData)
        {
            return administrativeServicePayloadData != null &&
                administrativeServicePayloadData.AdministrativeServiceType == ProfessionalServiceAdministrativeServiceType.ReceiveClaimIdFromThirdParty;
        }
        #endregion
    }
}

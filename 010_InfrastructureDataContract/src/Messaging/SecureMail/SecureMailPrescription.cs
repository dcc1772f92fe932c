/*
 * Holds one prescription line: its identifiers, product, strength, form, sig text and written
 * date, each mapped to a camel-case JSON name. CompareInstance compares all eight fields, and
 * Clone copies them into a new instance.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Messaging.SecureMail.JsonConverter;
    using Newtonsoft.Json;

    [DataContract]
    public class SecureMailPrescription
    {
        [DataMember]
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "productIdentifier")]
        public string ProductIdentifier { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "productName")]
        public string ProductName { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "medicationStrength")]
        public string MedicationStrength { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "medicationForm")]
        public string MedicationForm { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "sig")]
        public string Sig { get; set; }

        /// <summary>
        /// The property is not nullable, so a non-string or unparseable JSON date is read as
        /// default(DateTime).
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(SecureMailDateTimeConverter))]
        [JsonProperty(PropertyName = "writtenDate")]
        public DateTime WrittenDate { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "disId")]
        public string DisId { get; set; }

        public static bool CompareInstance(SecureMailPrescription a, SecureMailPrescription b)
        {
            if ((a == null) && (b == null))
                return true;
            if ((a == null) || (b == null))
                return false;

            // String comparisons are ordinal and case-sensitive, and WrittenDate must match to the
            // tick, not just by day.
            return a.Identifier == b.Identifier && a.ProductIdentifier == b.ProductIdentifier &&
                   a.ProductName == b.ProductName &&
                   a.MedicationStrength == b.MedicationStrength && a.MedicationForm == b.MedicationForm &&
                   a.Sig == b.Sig && a.WrittenDate == b.WrittenDate && a.DisId == b.DisId;
        }

        public object Clone()
        {
            // A field-by-field copy is enough, because strings are immutable and DateTime is a
            // value type, so the copy shares nothing mutable.
            return new SecureMailPrescription
            {
                Identifier = Identifier,
                ProductIdentifier = ProductIdentifier,
                ProductName = ProductName,
                MedicationStrength = MedicationStrength,
                MedicationForm = MedicationForm,
                Sig = Sig,
                WrittenDate = WrittenDate,
                DisId = DisId
            };
        }
    }
}

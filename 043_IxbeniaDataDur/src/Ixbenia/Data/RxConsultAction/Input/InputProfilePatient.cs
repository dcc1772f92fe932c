/*
 * Describes a patient profile as exchanged in JSON, with required identity fields plus optional
 * measurements, age, creatinine clearance, pregnancy details and external identifiers.
 * Required.Always makes Newtonsoft.Json throw a JsonSerializationException on deserialization when
 * that member is missing or null, while Required.Default lets the member be absent.
 * NullValueHandling.Ignore drops null members when serializing, so unset optional values are left
 * out of the output instead of being written as null. Measurements are nullable decimals, so an
 * absent value stays distinct from zero.
 */
namespace Ixbenia.Data.RxConsultAction.Input
{
    using Newtonsoft.Json;

    /// <summary>
    /// Id, FirstName, LastName, Gender and Birthdate are the required members. A payload lacking
    /// any one of them, for example one without birthdate, fails to deserialize as a whole.
    /// </summary>
    public class RxConsultActionInputProfilePatient
    {
        [JsonProperty("firstName", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("lastName", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("gender", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Gender { get; set; }

        [JsonProperty("age", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfilePatientAge Age { get; set; }

        [JsonProperty("weightKg", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? WeightKg { get; set; }

        [JsonProperty("heightCm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? HeightCm { get; set; }

        /// <summary>
        /// Bsa and Bmi are taken as supplied; nothing in this type derives them from WeightKg and
        /// HeightCm or checks that they agree.
        /// </summary>
        [JsonProperty("bsa", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Bsa { get; set; }

        [JsonProperty("bmi", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Bmi { get; set; }

        [JsonProperty("waistCm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? WaistCm { get; set; }

        /// <summary>
        /// No unit is attached to SerumCreatinine, unlike CreatinineClearance, which carries an
        /// optional Units code.
        /// </summary>
        [JsonProperty("serumCreatinine", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? SerumCreatinine { get; set; }

        [JsonProperty("creatinineClearance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfilePatientCreatinineClearance CreatinineClearance { get; set; }

        /// <summary>
        /// Race is an optional numeric code; when absent it stays null and is omitted on output.
        /// </summary>
        [JsonProperty("race", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Race { get; set; }

        [JsonProperty("pregnancyDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfilePatientPregnancyDetails PregnancyDetails { get; set; }

        [JsonProperty("id", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }

        /// <summary>
        /// Birthdate stays a string and is not parsed here, so any text passes as long as the
        /// member is present and non-null.
        /// </summary>
        [JsonProperty("birthdate", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Birthdate { get; set; }

        [JsonProperty("city", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string City { get; set; }

        /// <summary>
        /// The JSON name is "eMail" with that casing. Newtonsoft.Json falls back to
        /// case-insensitive name matching when reading, but writes this exact spelling.
        /// </summary>
        [JsonProperty("eMail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        [JsonProperty("phone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }

        [JsonProperty("mailingCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MailingCode { get; set; }

        [JsonProperty("zone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Zone { get; set; }

        [JsonProperty("language", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Language { get; set; }

        /// <summary>
        /// CommonIds stays null when absent. Each element enforces its own required Id and
        /// ReferencerId.
        /// </summary>
        [JsonProperty("commonIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfilePatientCommonId[] CommonIds { get; set; }
    }

    /// <summary>
    /// Years and Days are both optional and independent, so an empty age object still deserializes
    /// and gives an Age with two nulls.
    /// </summary>
    public class RxConsultActionInputProfilePatientAge
    {
        [JsonProperty("years", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Years { get; set; }

        [JsonProperty("days", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Days { get; set; }
    }

    public class RxConsultActionInputProfilePatientCommonId
    {
        [JsonProperty("id", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// ReferencerId is a non-nullable int with Required.Always, so the member must be present
        /// and a JSON null for it is rejected.
        /// </summary>
        [JsonProperty("referencerId", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int ReferencerId { get; set; }

        [JsonProperty("expirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExpirationDate { get; set; }
    }

    /// <summary>
    /// Value is required, so a creatinineClearance object without value fails even though the whole
    /// object is optional on the patient.
    /// </summary>
    public class RxConsultActionInputProfilePatientCreatinineClearance
    {
        [JsonProperty("value", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Value { get; set; }

        [JsonProperty("units", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Units { get; set; }
    }

    /// <summary>
    /// InputDateType and InputDate are required whenever pregnancyDetails is present, and only
    /// CycleLength may be omitted. InputDateType is a decimal and InputDate a string, and both are
    /// taken as given.
    /// </summary>
    public class RxConsultActionInputProfilePatientPregnancyDetails
    {
        [JsonProperty("cycleLength", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CycleLength { get; set; }

        [JsonProperty("inputDateType", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public decimal InputDateType { get; set; }

        [JsonProperty("inputDate", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string InputDate { get; set; }
    }
}

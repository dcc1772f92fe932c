/*
 * Models a JSON array of records whose nested types describe contributors, an institution,
 * follow-ups, attachments and outcomes, and converts such arrays to and from text with
 * Newtonsoft.Json. Deserialize turns a JSON string into an RxConsultActionEco array, and Serialize
 * turns an array back into a string. Both map every empty case to null, so an empty array never
 * survives a round trip. No property here carries a Required setting, so an absent member keeps
 * its default: null for strings, arrays and nested objects, 0 for long and decimal, and
 * default(DateTimeOffset) for timestamps.
 */
namespace Ixbenia.Data.RxConsultAction.Eco
{
    using System;
    using System.Linq;

    using Newtonsoft.Json;

    /// <summary>
    /// Quantity is a decimal, so fractional amounts keep their exact value. References stays null,
    /// not an empty array, when the JSON omits it.
    /// </summary>
    public class RxConsultActionEcoOutcomesService
    {
        [JsonProperty("quantity")]
        public decimal Quantity { get; set; }

        [JsonProperty("duration")]
        public long Duration { get; set; }

        [JsonProperty("references")]
        public RxConsultActionEcoReference[] References { get; set; }
    }

    /// <summary>
    /// Nothing here resolves Path or checks that Seq values are unique or in order.
    /// </summary>
    public class RxConsultActionEcoReference
    {
        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("seq")]
        public long Seq { get; set; }
    }

    /// <summary>
    /// This is the element type of the array handled by RxConsultActionEcoExtensions. FollowUps,
    /// Attachments and Contributors are null rather than empty when missing from the JSON, so
    /// callers must null-check them before enumerating.
    /// </summary>
    public class RxConsultActionEco
    {
        [JsonProperty("metaData")]
        public RxConsultActionEcoMetaData MetaData { get; set; }

        [JsonProperty("summary")]
        public RxConsultActionEcoSummary Summary { get; set; }

        [JsonProperty("linkedTo")]
        public RxConsultActionEcoLinkedTo LinkedTo { get; set; }

        [JsonProperty("display")]
        public string Display { get; set; }

        [JsonProperty("followUps")]
        public RxConsultActionEcoFollowUp[] FollowUps { get; set; }

        [JsonProperty("attachments")]
        public RxConsultActionEcoAttachment[] Attachments { get; set; }

        [JsonProperty("outcomes")]
        public RxConsultActionEcoOutcomes Outcomes { get; set; }

        [JsonProperty("structuredData")]
        public RxConsultActionEcoStructuredData StructuredData { get; set; }

        [JsonProperty("contributors")]
        public RxConsultActionEcoContributor[] Contributors { get; set; }

        [JsonProperty("institution")]
        public RxConsultActionEcoInstitution Institution { get; set; }

        [JsonProperty("patient")]
        public RxConsultActionEcoPatient Patient { get; set; }
    }

    /// <summary>
    /// Base64Content holds the encoded text as received; nothing here decodes it or checks it
    /// against Filename or Format. Language, Type, Format and Origin are numeric codes kept as
    /// long.
    /// </summary>
    public class RxConsultActionEcoAttachment
    {
        [JsonProperty("language")]
        public long Language { get; set; }

        [JsonProperty("type")]
        public long Type { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("filename")]
        public string Filename { get; set; }

        [JsonProperty("format")]
        public long Format { get; set; }

        [JsonProperty("origin")]
        public long Origin { get; set; }

        [JsonProperty("base64Content")]
        public string Base64Content { get; set; }

        [JsonProperty("communication")]
        public RxConsultActionEcoCommunication Communication { get; set; }
    }

    /// <summary>
    /// DateTime is a non-nullable DateTimeOffset: a JSON null for dateTime makes Newtonsoft.Json
    /// throw a JsonSerializationException, while an absent member leaves default(DateTimeOffset).
    /// </summary>
    public class RxConsultActionEcoCommunication
    {
        [JsonProperty("meansOfCommunication")]
        public long MeansOfCommunication { get; set; }

        [JsonProperty("dateTime")]
        public DateTimeOffset DateTime { get; set; }

        [JsonProperty("detail")]
        public string Detail { get; set; }
    }

    /// <summary>
    /// ContactInfo here is an array, while the institution's contactInfo is a single object, so the
    /// two JSON shapes differ even though both element types have the same three members.
    /// </summary>
    public class RxConsultActionEcoContributor
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public long Type { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("gender")]
        public long Gender { get; set; }

        [JsonProperty("pointOfService")]
        public string PointOfService { get; set; }

        [JsonProperty("institutionName")]
        public string InstitutionName { get; set; }

        [JsonProperty("address")]
        public RxConsultActionEcoAddress Address { get; set; }

        [JsonProperty("contactInfo")]
        public RxConsultActionEcoContributorContactInfo[] ContactInfo { get; set; }
    }

    public class RxConsultActionEcoContributorContactInfo
    {
        [JsonProperty("type")]
        public long Type { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }

    /// <summary>
    /// Deserialize is a plain static method that takes the JSON text, while Serialize is an
    /// extension method on the array.
    /// </summary>
    public static class RxConsultActionEcoExtensions
    {
        /// <summary>
        /// Returns null for null, empty or whitespace text without calling the parser. Malformed
        /// JSON is not caught here, so JsonConvert's exception reaches the caller.
        /// </summary>
        public static RxConsultActionEco[] Deserialize(string dataEco)
        {
            if (string.IsNullOrWhiteSpace(dataEco))
                return null;

            RxConsultActionEco[] ecos = JsonConvert.DeserializeObject<RxConsultActionEco[]>(dataEco);
            // Folds the literal JSON null and an empty array [] into the same null result, so
            // callers only need to test for null.
            if (ecos == null || !ecos.Any())
                return null;

            return ecos;
        }

        public static string Serialize(this RxConsultActionEco[] rxConsultActionEcos)
        {
            // Null or zero-length arrays give null rather than "[]". For example, new
            // RxConsultActionEco[0].Serialize() returns null, and Deserialize(null) then returns
            // null again, so the two directions match.
            if (rxConsultActionEcos == null || rxConsultActionEcos.Length == 0)
                return null;

            // Uses default serializer settings, so null members are written as JSON null and unset
            // timestamps as 0001-01-01T00:00:00+00:00.
            return JsonConvert.SerializeObject(rxConsultActionEcos);
        }
    }

    /// <summary>
    /// ProviderId and ProviderType are two independent arrays; nothing here enforces equal lengths
    /// or pairs them by index.
    /// </summary>
    public class RxConsultActionEcoFollowUp
    {
        [JsonProperty("when")]
        public RxConsultActionEcoFollowUpWhen When { get; set; }

        [JsonProperty("status")]
        public long Status { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        [JsonProperty("providerId")]
        public string[] ProviderId { get; set; }

        [JsonProperty("providerType")]
        public long[] ProviderType { get; set; }

        [JsonProperty("eventId")]
        public string EventId { get; set; }
    }

    /// <summary>
    /// DateTimeOn and DateTimeOff are both non-nullable. A follow-up that gives only one bound
    /// still carries default(DateTimeOffset) for the other, and a JSON null for either one fails
    /// deserialization.
    /// </summary>
    public class RxConsultActionEcoFollowUpWhen
    {
        [JsonProperty("type")]
        public long Type { get; set; }

        [JsonProperty("dateTimeOn")]
        public DateTimeOffset DateTimeOn { get; set; }

        [JsonProperty("dateTimeOff")]
        public DateTimeOffset DateTimeOff { get; set; }
    }

    /// <summary>
    /// ContactInfo is one object, not an array, so a JSON array in that position fails to
    /// deserialize into RxConsultActionEcoInstitutionContactInfo.
    /// </summary>
    public class RxConsultActionEcoInstitution
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public long Type { get; set; }

        [JsonProperty("pointOfService")]
        public string PointOfService { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("address")]
        public RxConsultActionEcoAddress Address { get; set; }

        [JsonProperty("contactInfo")]
        public RxConsultActionEcoInstitutionContactInfo ContactInfo { get; set; }
    }

    /// <summary>
    /// Shared by contributors and institutions. Every part is a free-form string with no format
    /// check.
    /// </summary>
    public class RxConsultActionEcoAddress
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("region")]
        public string Region { get; set; }

        [JsonProperty("zone")]
        public string Zone { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("mailingCode")]
        public string MailingCode { get; set; }
    }

    public class RxConsultActionEcoInstitutionContactInfo
    {
        [JsonProperty("type")]
        public long Type { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }
}

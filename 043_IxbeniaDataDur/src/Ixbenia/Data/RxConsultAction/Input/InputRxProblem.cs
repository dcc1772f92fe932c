/*
 * Describes one problem entry of a profile and a hook holding two optional identifiers, both read
 * and written with Newtonsoft.Json.
 */
namespace Ixbenia.Data.RxConsultAction.Input
{
    using Newtonsoft.Json;

    /// <summary>
    /// Code, Fmt and Prob are required. Prob is a non-nullable int, so the member must be present
    /// and a JSON null for it fails deserialization. From and AltDescription are nested objects
    /// left null when absent.
    /// </summary>
    public class RxConsultActionInputProfileRxProblem
    {
        [JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputFrom From { get; set; }

        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("fmt", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Fmt { get; set; }

        [JsonProperty("dinSource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DinSource { get; set; }

        [JsonProperty("prob", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Prob { get; set; }

        [JsonProperty("altDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputMedicationDescription AltDescription { get; set; }

        [JsonProperty("note", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Note { get; set; }
    }

    /// <summary>
    /// Both identifiers are optional, so an empty JSON object gives a hook with two nulls, which
    /// serializes back to {} because nulls are ignored.
    /// </summary>
    public class RxConsultActionInputMedicationUserHook
    {
        [JsonProperty("uniqueId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UniqueId { get; set; }

        [JsonProperty("prescriberUniqueId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PrescriberUniqueId { get; set; }
    }
}

namespace Ixbenia.Data.RxConsultAction.Input
{
    using Newtonsoft.Json;

    /// <summary>
    /// Both code and format are mandatory whenever this object is present.
    /// </summary>
    public class RxConsultActionInputFrom
    {
        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("fmt", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Fmt { get; set; }
    }

    /// <summary>
    /// French and English variants, each optional.
    /// </summary>
    public class RxConsultActionInputLocalizedText
    {
        [JsonProperty("fr", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Fr { get; set; }

        [JsonProperty("en", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string En { get; set; }
    }

    /// <summary>
    /// Each part of the description is localized text and may be absent.
    /// </summary>
    public class RxConsultActionInputMedicationDescription
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputLocalizedText Name { get; set; }

        [JsonProperty("genName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputLocalizedText GenName { get; set; }

        [JsonProperty("strength", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputLocalizedText Strength { get; set; }

        [JsonProperty("form", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputLocalizedText Form { get; set; }
    }
}

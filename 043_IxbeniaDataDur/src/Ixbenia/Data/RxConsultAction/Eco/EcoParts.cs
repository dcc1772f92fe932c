namespace Ixbenia.Data.RxConsultAction.Eco
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Service, date and title of a consultation record.
    /// </summary>
    public class RxConsultActionEcoSummary
    {
        [JsonProperty("clinicalServiceId")]
        public string ClinicalServiceId { get; set; }

        [JsonProperty("dateTime")]
        public DateTimeOffset DateTime { get; set; }

        [JsonProperty("title")]
        public RxConsultActionEcoLocalizedText Title { get; set; }
    }

    public class RxConsultActionEcoLocalizedText
    {
        [JsonProperty("fr")]
        public string Fr { get; set; }

        [JsonProperty("en")]
        public string En { get; set; }
    }

    /// <summary>
    /// What the record is linked to: prescriptions, and the user hooks by their source path
    /// (e.g. "linkedTo.prescriptions[0]").
    /// </summary>
    public class RxConsultActionEcoLinkedTo
    {
        [JsonProperty("prescriptions")]
        public RxConsultActionEcoLinkedToPrescription[] Prescriptions { get; set; }

        [JsonProperty("userHooks")]
        public RxConsultActionEcoLinkedToUserHook[] UserHooks { get; set; }
    }

    public class RxConsultActionEcoLinkedToPrescription
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("products")]
        public RxConsultActionEcoProduct[] Products { get; set; }
    }

    public class RxConsultActionEcoLinkedToUserHook
    {
        [JsonProperty("source")]
        public string Source { get; set; }

        [JsonProperty("userHook")]
        public RxConsultActionEcoMedicationUserHook UserHook { get; set; }
    }

    /// <summary>
    /// The ids given in the request's medication user hook, handed back with the record.
    /// </summary>
    public class RxConsultActionEcoMedicationUserHook
    {
        [JsonProperty("uniqueId")]
        public string UniqueId { get; set; }

        [JsonProperty("prescriberUniqueId")]
        public string PrescriberUniqueId { get; set; }
    }

    public class RxConsultActionEcoProduct
    {
        [JsonProperty("din")]
        public string Din { get; set; }
    }

    /// <summary>
    /// Results of the consultation: claims by payer, prescriptions and services.
    /// </summary>
    public class RxConsultActionEcoOutcomes
    {
        [JsonProperty("claims")]
        public RxConsultActionEcoOutcomesClaim[] Claims { get; set; }

        [JsonProperty("prescriptions")]
        public RxConsultActionEcoOutcomesPrescription[] Prescriptions { get; set; }

        [JsonProperty("services")]
        public RxConsultActionEcoOutcomesService[] Services { get; set; }
    }

    public class RxConsultActionEcoOutcomesClaim
    {
        [JsonProperty("payer")]
        public long Payer { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("detail")]
        public RxConsultActionEcoOutcomesClaimDetail Detail { get; set; }
    }

    public class RxConsultActionEcoOutcomesClaimDetail
    {
        [JsonProperty("din")]
        public string Din { get; set; }

        /// <summary>
        /// Two-character codes packed in one string (e.g. "HAHB").
        /// </summary>
        [JsonProperty("interventionCode")]
        public string InterventionCode { get; set; }

        [JsonProperty("serviceCode")]
        public string ServiceCode { get; set; }

        [JsonProperty("programCode")]
        public string ProgramCode { get; set; }

        [JsonProperty("serviceType")]
        public string ServiceType { get; set; }
    }

    public class RxConsultActionEcoOutcomesPrescription
    {
        [JsonProperty("products")]
        public RxConsultActionEcoProduct[] Products { get; set; }

        [JsonProperty("dsqProtocol")]
        public string DsqProtocol { get; set; }

        /// <summary>
        /// Zero-based indexes into linkedTo.prescriptions.
        /// </summary>
        [JsonProperty("linkedToPrescriptionSeq")]
        public long[] LinkedToPrescriptionSeq { get; set; }

        /// <summary>
        /// Days supply.
        /// </summary>
        [JsonProperty("duration")]
        public long Duration { get; set; }

        [JsonProperty("refills")]
        public RxConsultActionEcoOutcomesPrescriptionRefills Refills { get; set; }
    }

    public class RxConsultActionEcoOutcomesPrescriptionRefills
    {
        [JsonProperty("number")]
        public long Number { get; set; }

        /// <summary>
        /// 1 when the refills run until EndDate.
        /// </summary>
        [JsonProperty("renewableUntilEndDate")]
        public long RenewableUntilEndDate { get; set; }

        [JsonProperty("endDate")]
        public DateTimeOffset EndDate { get; set; }
    }

    /// <summary>
    /// Record metadata, kept as the viewer sends it.
    /// </summary>
    public class RxConsultActionEcoMetaData
    {
        /// <summary>
        /// The members of the JSON object as read, written back unchanged.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; }
    }

    /// <summary>
    /// Structured answers of the consultation, kept as the viewer sends them.
    /// </summary>
    public class RxConsultActionEcoStructuredData
    {
        /// <summary>
        /// The members of the JSON object as read, written back unchanged.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; }
    }

    /// <summary>
    /// The patient of the record, kept as the viewer sends it.
    /// </summary>
    public class RxConsultActionEcoPatient
    {
        /// <summary>
        /// The members of the JSON object as read, written back unchanged.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; }
    }
}

/*
 * Describes the profile part of the input as a tree of classes read and written with
 * Newtonsoft.Json: a profile holds a patient object and arrays of medications, diagnoses,
 * rxProblems and laboratories, and each medication nests products, doses and services, which nest
 * further detail objects. Keys marked Required.Always must be present and non-null, or
 * deserialization throws a JsonSerializationException. This check runs only for objects that are
 * actually present, so an absent optional array hides its members' rules. Every property uses
 * NullValueHandling.Ignore, so null members are left out of the output.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.RxConsultAction.Input
{
    /// <summary>
    /// Root of the profile tree; only patient and medications must be given.
    /// </summary>
    public class RxConsultActionInputProfile
    {
        [JsonProperty("patient", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfilePatient Patient { get; set; }

        /// <summary>
        /// An empty JSON array still meets Required.Always because it is present and not null, so a
        /// profile with zero medications reads fine; only a missing or null medications key fails.
        /// </summary>
        [JsonProperty("medications", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedication[] Medications { get; set; }

        /// <summary>
        /// Optional arrays stay null rather than empty when their key is missing, so Diagnoses,
        /// RxProblems and Laboratories need a null check before iterating.
        /// </summary>
        [JsonProperty("diagnoses", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileDiagnosis[] Diagnoses { get; set; }

        [JsonProperty("rxProblems", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileRxProblem[] RxProblems { get; set; }

        [JsonProperty("laboratories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileLaboratory[] Laboratories { get; set; }
    }

    public class RxConsultActionInputProfileDiagnosis
    {
        /// <summary>
        /// Each diagnosis entry is checked on its own: if one element of the diagnoses array lacks
        /// code, the exception aborts reading of the whole profile.
        /// </summary>
        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputFrom From { get; set; }

        [JsonProperty("spec", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Spec { get; set; }

        /// <summary>
        /// Nullable, so an absent key reads as null rather than 0; no range is enforced here and
        /// any integer is accepted.
        /// </summary>
        [JsonProperty("active", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Active { get; set; }

        [JsonProperty("on", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string On { get; set; }

        [JsonProperty("off", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Off { get; set; }

        [JsonProperty("altDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputLocalizedText AltDescription { get; set; }
    }

    /// <summary>
    /// A laboratory entry must carry both code and date; everything else is optional.
    /// </summary>
    public class RxConsultActionInputProfileLaboratory
    {
        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputFrom From { get; set; }

        [JsonProperty("anomaly", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Anomaly { get; set; }

        /// <summary>
        /// Required yet typed as a plain string, so a missing date fails while any text is
        /// accepted, with no date type or format enforced here.
        /// </summary>
        [JsonProperty("date", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Date { get; set; }

        [JsonProperty("result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Result { get; set; }

        [JsonProperty("units", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Units { get; set; }

        [JsonProperty("normal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Normal { get; set; }

        [JsonProperty("altDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputLocalizedText AltDescription { get; set; }

        [JsonProperty("active", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Active { get; set; }
    }

    /// <summary>
    /// A medication requires product, sigText, prescriptionId, prescriptionEndDate,
    /// prescriptionIssuingDate and professional; all other keys may be omitted.
    /// </summary>
    public class RxConsultActionInputProfileMedication
    {
        /// <summary>
        /// Though the name is singular this is an array; it must be present, but an empty array is
        /// accepted.
        /// </summary>
        [JsonProperty("product", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationProduct[] Product { get; set; }

        /// <summary>
        /// Qty and Dt are optional nullable decimals on the medication, whereas on each product
        /// they are required non-nullable decimals.
        /// </summary>
        [JsonProperty("qty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Qty { get; set; }

        [JsonProperty("dt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Dt { get; set; }

        [JsonProperty("spec", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Spec { get; set; }

        [JsonProperty("stopped", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Stopped { get; set; }

        [JsonProperty("sigText", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string SigText { get; set; }

        [JsonProperty("doses", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationDose[] Doses { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputMedicationDescription Description { get; set; }

        /// <summary>
        /// Holds plain integers; nothing in these classes checks them against the Diagnoses array.
        /// </summary>
        [JsonProperty("diagRef", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int[] DiagRef { get; set; }

        [JsonProperty("userHook", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputMedicationUserHook UserHook { get; set; }

        [JsonProperty("services", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationService[] Services { get; set; }

        /// <summary>
        /// Required strings, so a medication without prescriptionId or either prescription date
        /// fails to read, while an empty string passes because only presence and non-null are
        /// checked.
        /// </summary>
        [JsonProperty("prescriptionId", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string PrescriptionId { get; set; }

        [JsonProperty("sigCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SigCode { get; set; }

        [JsonProperty("authorizedServices", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? AuthorizedServices { get; set; }

        [JsonProperty("renewableUntilEndDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? RenewableUntilEndDate { get; set; }

        [JsonProperty("prescriptionEndDate", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string PrescriptionEndDate { get; set; }

        [JsonProperty("prescriptionIssuingDate", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string PrescriptionIssuingDate { get; set; }

        [JsonProperty("doNotExtend", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DoNotExtend { get; set; }

        [JsonProperty("isVerbal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? IsVerbal { get; set; }

        /// <summary>
        /// A required non-nullable int, not an RxConsultActionInputProfessional object; a missing
        /// key fails rather than defaulting to 0, and 0 itself is accepted and always written.
        /// </summary>
        [JsonProperty("professional", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Professional { get; set; }
    }

    /// <summary>
    /// Only gen is required; dose and perfusion are independent optional members, so both, one or
    /// neither may be present and nothing here enforces a choice.
    /// </summary>
    public class RxConsultActionInputProfileMedicationDose
    {
        [JsonProperty("gen", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Gen { get; set; }

        [JsonProperty("dose", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationDoseDose Dose { get; set; }

        [JsonProperty("perfusion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationDosePerfusion Perfusion { get; set; }

        [JsonProperty("freq", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Freq { get; set; }

        [JsonProperty("interval", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationDoseInterval Interval { get; set; }

        [JsonProperty("dt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Dt { get; set; }

        [JsonProperty("dtUnits", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DtUnits { get; set; }
    }

    /// <summary>
    /// When interval is present both value and type must be given as ints, so {"value": 8} alone
    /// throws; when interval is absent the property stays null and no check runs.
    /// </summary>
    public class RxConsultActionInputProfileMedicationDoseInterval
    {
        [JsonProperty("value", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Value { get; set; }

        [JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Type { get; set; }
    }

    public class RxConsultActionInputProfileMedicationDoseDose
    {
        [JsonProperty("route", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Route { get; set; }

        /// <summary>
        /// Required non-nullable decimal: the key must be present, but a value of 0 is accepted
        /// since only presence and non-null are checked.
        /// </summary>
        [JsonProperty("qty", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Qty { get; set; }

        [JsonProperty("units", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Units { get; set; }

        [JsonProperty("transdermalDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationDoseDoseTransdermalDetails TransdermalDetails { get; set; }
    }

    public class RxConsultActionInputProfileMedicationDoseDoseTransdermalDetails
    {
        /// <summary>
        /// Here type is optional, unlike the required type on a perfusion.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Duration is a non-nullable decimal with Required.Default: reading {"type": "x"} leaves
        /// it at 0, and writing always emits a duration of 0 because NullValueHandling cannot drop
        /// a value type, unlike the nullable Duration on a perfusion.
        /// </summary>
        [JsonProperty("duration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Duration { get; set; }

        [JsonProperty("durationUnits", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DurationUnits { get; set; }
    }

    /// <summary>
    /// Route, qty, units and type are all required; the duration pair is optional, and Duration is
    /// nullable so an absent value stays null and is not written.
    /// </summary>
    public class RxConsultActionInputProfileMedicationDosePerfusion
    {
        [JsonProperty("route", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Route { get; set; }

        [JsonProperty("qty", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Qty { get; set; }

        [JsonProperty("units", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Units { get; set; }

        [JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        [JsonProperty("duration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Duration { get; set; }

        [JsonProperty("durationUnits", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DurationUnits { get; set; }
    }

    /// <summary>
    /// Code, fmt, qty and dt must all be present, and qty and dt are non-nullable so they cannot be
    /// null either. AltDescription uses the medication description type, not the localized text
    /// type used by diagnoses and laboratories.
    /// </summary>
    public class RxConsultActionInputProfileMedicationProduct
    {
        [JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputFrom From { get; set; }

        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("fmt", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Fmt { get; set; }

        [JsonProperty("dinSource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DinSource { get; set; }

        [JsonProperty("qty", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Qty { get; set; }

        [JsonProperty("dt", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Dt { get; set; }

        [JsonProperty("altDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputMedicationDescription AltDescription { get; set; }
    }

    /// <summary>
    /// Every member of a service is optional, so {} reads as a service whose properties are all
    /// null.
    /// </summary>
    public class RxConsultActionInputProfileMedicationService
    {
        [JsonProperty("product", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputProfileMedicationServiceProduct[] Product { get; set; }

        [JsonProperty("serviceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceId { get; set; }

        [JsonProperty("serviceDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceDate { get; set; }

        [JsonProperty("sigText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SigText { get; set; }

        [JsonProperty("qty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Qty { get; set; }

        [JsonProperty("dt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Dt { get; set; }

        /// <summary>
        /// Unlike the medication's Professional, this one is a nullable int and may be omitted.
        /// </summary>
        [JsonProperty("professional", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Professional { get; set; }
    }

    /// <summary>
    /// Code and fmt are required, but qty and dt are optional nullable decimals here, unlike on a
    /// medication product where both must be given.
    /// </summary>
    public class RxConsultActionInputProfileMedicationServiceProduct
    {
        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("fmt", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Fmt { get; set; }

        [JsonProperty("qty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Qty { get; set; }

        [JsonProperty("dt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Dt { get; set; }
    }
}

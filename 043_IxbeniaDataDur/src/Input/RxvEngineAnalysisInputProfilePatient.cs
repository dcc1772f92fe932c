/*
 * Json.NET contract for the patient section of the profile, with nested objects for age,
 * creatinine clearance and pregnancy details. Every key is optional on reading, so a bare {}
 * deserializes, but any key that is present must not be null. Missing values stay null and are
 * omitted when written.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfilePatient
	{
		[JsonProperty("firstName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string FirstName { get; set; }

		[JsonProperty("lastName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string LastName { get; set; }

		[JsonProperty("gender", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Gender { get; set; }

		[JsonProperty("age", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfilePatientAge Age { get; set; }

		[JsonProperty("weightKg", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? WeightKg { get; set; }

		[JsonProperty("heightCm", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? HeightCm { get; set; }

		/// <summary>
		/// Bsa, Bmi and WaistCm are strings while WeightKg and HeightCm are decimals. No value is
		/// computed from weight and height in this contract.
		/// </summary>
		[JsonProperty("bsa", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Bsa { get; set; }

		[JsonProperty("bmi", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Bmi { get; set; }

		[JsonProperty("waistCm", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string WaistCm { get; set; }

		/// <summary>
		/// SerumCreatinine is a bare decimal, while CreatinineClearance is an object carrying its
		/// own value and units.
		/// </summary>
		[JsonProperty("serumCreatinine", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? SerumCreatinine { get; set; }

		[JsonProperty("creatinineClearance", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfilePatientCreatinineClearance CreatinineClearance { get; set; }

		[JsonProperty("race", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Race { get; set; }

		[JsonProperty("userHook", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string UserHook { get; set; }

		/// <summary>
		/// PregnancyDetails stays null when the key is absent. When the object is present but its
		/// int keys are missing, those fields read as 0.
		/// </summary>
		[JsonProperty("pregnancyDetails", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfilePatientPregnancyDetails PregnancyDetails { get; set; }

		[JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }
	}
}

/*
 * Maps one diagnosis entry: a code, a From object, spec text, an integer active flag, on and off
 * text, a userHook string and an alternative localized description.
 */
using System.Linq;

using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileDiagnosis
	{
		[JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Code { get; set; }
		[JsonProperty("from", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputFrom From { get; set; }
		[JsonProperty("spec", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Spec { get; set; }
		/// <summary>
		/// Active is an int, not a bool, so any integer is accepted and no range is checked here.
		/// </summary>
		[JsonProperty("active", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Active { get; set; }
		/// <summary>
		/// On and Off are strings, so dates in them are neither parsed nor validated.
		/// </summary>
		[JsonProperty("on", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string On { get; set; }
		[JsonProperty("off", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Off { get; set; }
		[JsonProperty("userHook", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string UserHook { get; set; }
		[JsonProperty("altDescription", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText AltDescription { get; set; }
	}
}

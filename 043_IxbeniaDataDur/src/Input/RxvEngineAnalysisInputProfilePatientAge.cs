/*
 * Json.NET contract for a patient age given as optional years and days. Absent values stay null,
 * and the two are not combined here.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfilePatientAge
	{
		[JsonProperty("years", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Years { get; set; }

		[JsonProperty("days", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Days { get; set; }
	}
}

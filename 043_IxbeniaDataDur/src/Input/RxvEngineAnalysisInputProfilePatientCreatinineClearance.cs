/*
 * Json.NET contract for creatinine clearance. Both fields are non-nullable, so an absent key reads
 * as 0 and is still written.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfilePatientCreatinineClearance
	{
		[JsonProperty("value", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal Value { get; set; }

		[JsonProperty("units", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int Units { get; set; }
	}
}

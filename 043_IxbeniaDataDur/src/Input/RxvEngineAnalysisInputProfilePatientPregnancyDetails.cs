/*
 * Json.NET contract for pregnancy details. CycleLength and InputDateType are non-nullable ints, so
 * absent keys read as 0. InputDate stays a raw string and is not parsed here.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfilePatientPregnancyDetails
	{
		[JsonProperty("cycleLength", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int CycleLength { get; set; }

		[JsonProperty("inputDateType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int InputDateType { get; set; }

		[JsonProperty("inputDate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string InputDate { get; set; }
	}
}

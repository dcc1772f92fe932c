/*
 * Json.NET contract for a dose interval: "value" and "type" are both required non-null ints, with
 * no range check here.
 */
using Newtonsoft.Json;
using System;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileMedicationDoseInterval
	{
		[JsonProperty("value", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public int Value { get; set; }

		[JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public int Type { get; set; }
	}
}

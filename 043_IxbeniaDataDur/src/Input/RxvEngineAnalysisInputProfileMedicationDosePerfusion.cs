/*
 * Json.NET contract for a perfusion dose. Route, qty, units and type must be present and non-null
 * on reading, so Qty, though declared decimal?, always holds a value after a successful read.
 * Duration and durationUnits are optional and are dropped from the output when null. Type is a
 * string here, unlike the int type of the interval contract.
 */
using Newtonsoft.Json;
using System;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileMedicationDosePerfusion
	{
		[JsonProperty("route", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Route { get; set; }

		[JsonProperty("qty", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Qty { get; set; }

		[JsonProperty("units", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Units { get; set; }

		[JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Type { get; set; }

		[JsonProperty("duration", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Duration { get; set; }

		[JsonProperty("durationUnits", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string DurationUnits { get; set; }
	}
}

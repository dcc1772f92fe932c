/*
 * Json.NET data contract for one laboratory entry of the profile input, bound by the key names in
 * each JsonProperty attribute. Reading throws when "code" or "date" is missing or null. The other
 * keys may be absent but may not be set to null. Null properties are left out when the object is
 * written back.
 */
using Newtonsoft.Json;
using System.Linq;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileLaboratory
	{
		[JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Code { get; set; }

		[JsonProperty("from", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputFrom From { get; set; }

		[JsonProperty("anomaly", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Anomaly { get; set; }

		/// <summary>
		/// Date stays a raw string, and nothing here parses it or checks its format.
		/// </summary>
		[JsonProperty("date", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Date { get; set; }

		[JsonProperty("result", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Result { get; set; }

		[JsonProperty("units", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Units { get; set; }

		[JsonProperty("normal", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Normal { get; set; }

		[JsonProperty("userHook", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string UserHook { get; set; }

		[JsonProperty("altDescription", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputLocalizedText AltDescription { get; set; }

		/// <summary>
		/// Active is a plain int, so an absent "active" key reads as 0. It is always written,
		/// because it is never null and so is never dropped.
		/// </summary>
		[JsonProperty("active", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int Active { get; set; }
	}
}

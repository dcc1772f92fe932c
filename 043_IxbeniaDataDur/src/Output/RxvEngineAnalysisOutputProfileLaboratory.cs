/*
 * Maps one laboratory result: code, From object, anomaly, date, result, units and normal text, a
 * userHook string, an alternative localized description and an integer active flag.
 */
using System.Linq;

using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileLaboratory
	{
		[JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Code { get; set; }
		[JsonProperty("from", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputFrom From { get; set; }
		[JsonProperty("anomaly", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Anomaly { get; set; }
		/// <summary>
		/// Date, Result and Normal are strings, so a numeric result such as 5.4 and its range are
		/// kept as text and no comparison against Normal happens here.
		/// </summary>
		[JsonProperty("date", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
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
		public RxvEngineAnalysisOutputLocalizedText AltDescription { get; set; }
		/// <summary>
		/// Active sits last here but third in the diagnosis type; the order of properties only
		/// changes JSON key order on write, not binding.
		/// </summary>
		[JsonProperty("active", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Active { get; set; }
	}
}

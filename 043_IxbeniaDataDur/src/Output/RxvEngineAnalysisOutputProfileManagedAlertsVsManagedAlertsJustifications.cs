/*
 * Maps one justification as an optional integer id paired with free detail text.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileManagedAlertsVsManagedAlertsJustifications
	{
		/// <summary>
		/// Id is an int here, while the provider's Id is a string.
		/// </summary>
		[JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Id { get; set; }
		[JsonProperty("detail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Detail { get; set; }
	}
}

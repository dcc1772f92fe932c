/*
 * Maps the set of display names for a medication product, each a localized text object; seven
 * slots hold one text and three hold arrays of texts.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileMedicationProductDisplayNames
	{
		/// <summary>
		/// No slot falls back to another: if usual is missing, Usual stays null even when
		/// usualAndForm is present, so readers must pick their own fallback.
		/// </summary>
		[JsonProperty("usual", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText Usual { get; set; }
		[JsonProperty("usualAndForm", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText UsualAndForm { get; set; }
		[JsonProperty("usualAndStrengthForm", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText UsualAndStrengthForm { get; set; }
		[JsonProperty("usualAndCombi", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText UsualAndCombi { get; set; }
		/// <summary>
		/// UsualAndIngredient, UsualAndExcipient and GenDetail take JSON arrays; sending one object
		/// for any of them fails to bind, while the other seven keys expect a single object.
		/// </summary>
		[JsonProperty("usualAndIngredient", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText[] UsualAndIngredient { get; set; }
		[JsonProperty("usualAndExcipient", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText[] UsualAndExcipient { get; set; }
		[JsonProperty("genName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText GenName { get; set; }
		[JsonProperty("genDetail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText[] GenDetail { get; set; }
		[JsonProperty("form", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText Form { get; set; }
		[JsonProperty("strength", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText Strength { get; set; }
	}
}

/*
 * Maps one managed alert record: a signature, a timestamp, the provider who handled it, a list of
 * justifications, a note, two integer documentation codes and three further dates.
 */
using System;

using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileManagedAlertsVsManagedAlerts
	{
		[JsonProperty("signature", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Signature { get; set; }
		/// <summary>
		/// The DateTime property is a string, so the timestamp text is neither parsed nor
		/// normalized and its format is whatever the sender used.
		/// </summary>
		[JsonProperty("dateTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string DateTime { get; set; }
		[JsonProperty("provider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileManagedAlertsVsManagedAlertsProvider Provider { get; set; }
		[JsonProperty("justifications", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileManagedAlertsVsManagedAlertsJustifications[] Justifications { get; set; }
		[JsonProperty("note", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Note { get; set; }
		[JsonProperty("clinicalServiceDocumentation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? ClinicalServiceDocumentation { get; set; }
		/// <summary>
		/// NextDisplayDate, LastDetectedDate and DeprecatedDate are strings as well; comparing or
		/// sorting them as text only matches date order when every value shares one fixed-width
		/// format.
		/// </summary>
		[JsonProperty("nextDisplayDate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string NextDisplayDate { get; set; }
		[JsonProperty("lastDetectedDate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string LastDetectedDate { get; set; }
		[JsonProperty("deprecatedDate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string DeprecatedDate { get; set; }
		[JsonProperty("followUpDocumentation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? FollowUpDocumentation { get; set; }
	}
}

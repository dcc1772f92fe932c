/*
 * Json.NET contract for the provider object of a managed alert. Reading throws when id, type, name
 * or firstName is missing or null. middleName and gender may be absent but not null.
 */
using Newtonsoft.Json;
using System;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileManagedAlertsVsManagedAlertsProvider
	{
		[JsonProperty("id", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }

		[JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public int Type { get; set; }

		[JsonProperty("name", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		[JsonProperty("middleName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string MiddleName { get; set; }

		[JsonProperty("firstName", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string FirstName { get; set; }

		/// <summary>
		/// Nullable, so an absent gender stays null and is omitted on writing. The patient contract
		/// holds its gender as a string instead.
		/// </summary>
		[JsonProperty("gender", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Gender { get; set; }
	}
}

/*
 * Maps the provider attached to a managed alert: a string id, an integer type, name parts and an
 * integer gender.
 */
using System;

using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileManagedAlertsVsManagedAlertsProvider
	{
		/// <summary>
		/// Id is a string, so a numeric JSON id is converted to text on read and later written back
		/// as a quoted string.
		/// </summary>
		[JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }
		[JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Type { get; set; }
		[JsonProperty("name", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }
		[JsonProperty("middleName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string MiddleName { get; set; }
		[JsonProperty("firstName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string FirstName { get; set; }
		/// <summary>
		/// Gender is an int, unlike the string Gender on the professional type.
		/// </summary>
		[JsonProperty("gender", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Gender { get; set; }
	}
}

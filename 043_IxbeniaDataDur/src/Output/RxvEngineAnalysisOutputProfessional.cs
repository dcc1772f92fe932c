/*
 * Maps one professional's contact record: name parts plus a combined name, address parts plus a
 * combined address, phone, fax, e-mail, license and two integer codes. The combined fields are
 * their own properties, so whoever fills the object must set them too.
 */
using System;

using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfessional
	{
		[JsonProperty("firstName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string FirstName { get; set; }
		[JsonProperty("lastName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string LastName { get; set; }
		/// <summary>
		/// FullName keeps what was sent; changing FirstName or LastName leaves it as it was.
		/// </summary>
		[JsonProperty("fullName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string FullName { get; set; }
		/// <summary>
		/// Gender is a string here, while the managed-alert provider stores gender as an int, so
		/// values cannot be copied across without conversion.
		/// </summary>
		[JsonProperty("gender", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Gender { get; set; }
		[JsonProperty("language", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Language { get; set; }
		[JsonProperty("address", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Address { get; set; }
		[JsonProperty("city", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string City { get; set; }
		[JsonProperty("zone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Zone { get; set; }
		[JsonProperty("mailingCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string MailingCode { get; set; }
		/// <summary>
		/// FullAddress is likewise independent of Address, City, Zone and MailingCode.
		/// </summary>
		[JsonProperty("fullAddress", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string FullAddress { get; set; }
		[JsonProperty("phone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Phone { get; set; }
		[JsonProperty("fax", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Fax { get; set; }
		/// <summary>
		/// The C# name is Email, but the key written to JSON is eMail, taken from the attribute.
		/// </summary>
		[JsonProperty("eMail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Email { get; set; }
		[JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Type { get; set; }
		[JsonProperty("license", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string License { get; set; }
		/// <summary>
		/// Provider is an int here, unlike the provider object on a managed alert.
		/// </summary>
		[JsonProperty("provider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Provider { get; set; }
	}
}

/*
 * Records a single login attempt: the user's identifier and login text, whether it failed, the
 * source IP address kept as a string, and when it was created.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped here for simplicity.")]
	[DataContract]
	public class LoginAttemptDataContract : DataContractBase
	{
		[DataMember]
		public Guid ApplicationUserUniqueId { get; set; }

		[DataMember]
		public string Login { get; set; }

		[DataMember]
		public bool Failed { get; set; }

		[DataMember]
		public string IpAddress { get; set; }

		[DataMember]
		public DateTime CreationDate { get; set; }
	}
}

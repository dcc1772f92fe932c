/*
 * Describes one pharmacy link network: its identifier, description, base web and endpoint URIs
 * held as plain strings, a short code and a network type.
 */
using Infrastructure.DataContract.CDM.Enum;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
	public class PharmacyLinkNetworkDataContract : CdmDataContractBase
	{
		[DataMember]
		public Guid NetworkId { get; set; }

		[DataMember]
		public string Description { get; set; }

		/// <summary>
		/// Typed as IEnumerable&lt;string&gt;, so consumers get a sequence to enumerate rather than
		/// an indexable list.
		/// </summary>
		[DataMember]
		public IEnumerable<string> BaseWebUris { get; set; }

		[DataMember]
		public IEnumerable<string> EndpointUris { get; set; }

		[DataMember]
		public string ShortFormCode { get; set; }

		[DataMember]
		public PharmacyLinkNetworkType NetworkType { get; set; }
	}
}

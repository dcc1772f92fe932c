/*
 * Requests the claims for a set of clinical service subtypes given by their unique identifiers.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class GetClinicalServiceSubTypeClaimsDataContract
	{
		[DataMember]
		public Guid[] ClinicalServiceSubTypeUniqueIds { get; set; }
	}
}

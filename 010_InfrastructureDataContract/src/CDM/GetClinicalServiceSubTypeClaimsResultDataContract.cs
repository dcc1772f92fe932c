/*
 * Holds an array of clinical service subtype claims, returned as the result of a subtype-claims
 * lookup.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class GetClinicalServiceSubTypeClaimsResultDataContract
	{
		[DataMember]
		public ClinicalServiceSubTypeClaimDataContract[] ClinicalServiceAllSubTypeClaims { get; set; }
	}
}

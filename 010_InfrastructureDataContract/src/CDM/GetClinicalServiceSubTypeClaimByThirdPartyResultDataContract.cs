/*
 * Returns a lookup's outcome: the matching subtype claim, its price code as text, and the clinical
 * service subtype itself.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract
	{
		[DataMember]
		public ClinicalServiceSubTypeClaimDataContract ClinicalServiceSubTypeClaim { get; set; }

		[DataMember]
		public string PriceCode { get; set; }

		[DataMember]
		public ClinicalServiceSubTypeDataContract ClinicalServiceSubType { get; set; }
	}
}

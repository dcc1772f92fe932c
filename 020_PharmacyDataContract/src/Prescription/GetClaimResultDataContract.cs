/*
 * Serializable data contract holding the prescription service id for a claim-result lookup.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetClaimResultDataContract
	{
		[DataMember]
		public long PrescriptionServiceId { get; set; }
	}
}

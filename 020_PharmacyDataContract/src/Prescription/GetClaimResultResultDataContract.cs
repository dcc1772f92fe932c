/*
 * Extends the claim-result request contract, so a reply repeats the prescription service id and
 * adds an array of claim-result entries.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetClaimResultResultDataContract : GetClaimResultDataContract
	{
		[DataMember]
		public PrescriptionServiceClaimResultDataContract[] ClaimResult { get; set; }
	}
}

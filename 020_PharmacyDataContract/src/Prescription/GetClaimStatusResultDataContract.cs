/*
 * Extends the claim-status request contract, so a reply repeats the prescription service id and
 * adds an array of claim-status entries for it.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetClaimStatusResultDataContract : GetClaimStatusDataContract
	{
		[DataMember]
		public PrescriptionServiceClaimStatusDataContract[] PrescriptionServiceClaimStatus { get; set; }
	}
}

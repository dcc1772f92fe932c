/*
 * Extends the claim-transaction request contract, adding an array of claim transactions for the
 * repeated prescription service id.
 */
using Pharmacy.DataContract.Claim;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetClaimTransactionResultDataContract : GetClaimTransactionDataContract
	{
		[DataMember]
		public BaseClaimTransactionDataContract[] ClaimTransactions { get; set; }
	}
}

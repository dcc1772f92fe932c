/*
 * Serializable data contract holding the prescription service id whose claim transactions are to
 * be read.
 */
using Pharmacy.DataContract.Claim;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetClaimTransactionDataContract
	{
		#region Public Properties

		[DataMember]
		public long PrescriptionServiceId { get; set; }

		#endregion Public Properties
	}
}

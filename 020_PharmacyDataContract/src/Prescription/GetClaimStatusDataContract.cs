/*
 * Serializable data contract holding the prescription service id for a claim-status lookup.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetClaimStatusDataContract
	{
		#region Public Properties

		[DataMember]
		public long PrescriptionServiceId { get; set; }

		#endregion Public Properties
	}
}

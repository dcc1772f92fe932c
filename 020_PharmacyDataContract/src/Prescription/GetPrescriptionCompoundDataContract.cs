/*
 * Serializable request for a prescription compound; the prescription service id is optional and
 * may be left null.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetPrescriptionCompoundDataContract
	{
		[DataMember]
		public long PrescriptionId { get; set; }

		[DataMember]
		public long? PrescriptionServiceId { get; set; }
	}
}

/*
 * Serializable data contract holding the prescription id for a HOA calendar lookup.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetHoaCalendarDataContract
	{
		[DataMember]
		public long PrescriptionId { get; set; }
	}
}

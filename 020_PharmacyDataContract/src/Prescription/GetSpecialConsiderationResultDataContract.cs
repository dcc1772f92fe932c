/*
 * Serializable reply that pairs a prescription service id and a professional service id with the
 * special considerations found for them.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetSpecialConsiderationResultDataContract
	{
		[DataMember]
		public long PrescriptionServiceId { get; set; }

		[DataMember]
		public long ProfessionalServiceId { get; set; }

		[DataMember]
		public ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }
	}
}

/*
 * Requests one prescription service by its unique id, with a section selector for fill
 * information; the constructor sets both and defaults the section to All.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetPrescriptionServiceDataContract
	{
		public GetPrescriptionServiceDataContract(Guid prescriptionServiceUniqueId, FillInfosSection fillInfosSection = FillInfosSection.All)
		{
			PrescriptionServiceUniqueId = prescriptionServiceUniqueId;
			FillInfosSection = fillInfosSection;
		}

		[DataMember]
		public Guid PrescriptionServiceUniqueId { get; set; }

		[DataMember]
		public FillInfosSection FillInfosSection { get; set; }
	}
}

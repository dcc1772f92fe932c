/*
 * One prescription to sync, built on TorsaTroBaseRequestDataContract. It holds the prescription
 * service, its product information, the pharmacist and the prescriber as health professionals, and
 * events-history date info.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.EventsHistory;

namespace Pharmacy.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroPrescriptionDataContract : TorsaTroBaseRequestDataContract
    {
		[DataMember]
		public PrescriptionServiceDataContract Prescription { get; set; }

		[DataMember]
		public TorsaTroProductInformationsDataContract ProductInformations { get; set; }

		[DataMember]
		public HealthProfessionalDataContract Pharmacist { get; set; }

		[DataMember]
		public HealthProfessionalDataContract Prescriber { get; set; }

		[DataMember]
		public EventsHistoryDateInfo EventsHistoryDateInfo { get; set; }
    }
}

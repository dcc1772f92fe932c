/*
 * Serializable holder for an optional emergency-transport prescription service unique id.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class RxAdminServEmergencyTransport
	{
		[DataMember]
		public Guid? EmergencyTransportPrescriptionServiceUniqueId { get; set; }
	}
}

/*
 * Accept command for a request identified by RequestId and RequestType. It names the patient and
 * the old prescription service by guid, flags whether that old one is narcotic, and carries the
 * new prescription service in full.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroAcceptDataContract : DataContractBase
	{		
		[DataMember]
		public long RequestId { get; set; }

		[DataMember]
		public TorsaTroRequestType RequestType { get; set; }

		[DataMember]
		public Guid PatientUniqueId { get; set; }

		/// <summary>
		/// The old service travels only as a guid, while its replacement travels as a whole
		/// contract in NewPrescriptionService.
		/// </summary>
		[DataMember]
		public Guid OldPrescriptionServiceUniqueId { get; set; }

		[DataMember]
		public bool OldPrescriptionIsNarcotic { get; set; }

		[DataMember]		
		public PrescriptionServiceDataContract NewPrescriptionService { get; set; }
	}
}

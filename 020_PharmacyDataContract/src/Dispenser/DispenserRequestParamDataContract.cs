/*
 * Abstract base for the parameters of one dispenser request: device, patients and prescription
 * services, deleted service identifications, packaging start date and day count, group number,
 * device type, a local current date, and queue-only, sent-from-queueing and skip-validation flags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public abstract class DispenserRequestParamDataContract : DataContractBase
	{
		/// <summary>
		/// Device, Patients and PrescriptionServices are typed as DataContractBase. Their concrete
		/// types must therefore be known to the data contract serializer for these members to
		/// round-trip.
		/// </summary>
		[DataMember]
		public DataContractBase Device { get; set; }

		[DataMember]
		public List<DataContractBase> Patients { get; set; }

		[DataMember]
		public List<DataContractBase> PrescriptionServices { get; set; }

        [DataMember]
        public List<PrescriptionServiceIdentificationDataContract> DeletedServices { get; set; }

        [DataMember]
		public DateTime PackagingStartDate { get; set; }

		[DataMember]
		public int NumberOfDays { get; set; }

		[DataMember]
		public string GroupNumber { get; set; }

		[DataMember]
		public bool QueueOnly { get; set; }

		[DataMember]
		public DeviceType DeviceType { get; set; }

		[DataMember]
		public DateTime LocalCurrentDate { get; set; }

		[DataMember]
		public bool SentFromQueueing { get; set; }

		[DataMember]
		public bool SkipValidation { get; set; }
	}
}

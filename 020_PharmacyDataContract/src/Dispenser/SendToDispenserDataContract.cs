/*
 * Request to send outputs to a dispenser or pill counter. It carries output ids, a batch flag, the
 * dispenser device, day count and packaging start date, group number, renewable selections, an
 * optional SynMed format, filtered prescription services, a deferred-Rx flag and a Guid-keyed map
 * of pill counter devices.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class SendToDispenserDataContract:DataContractBase
	{
		[DataMember]
		public List<Guid> Outputs { get; set; }

		[DataMember]
		public bool IsBatch { get; set; }

		[DataMember]
		public DeviceDataContract Dispenser { get; set; }

		[DataMember]
		public int NumberOfDays { get; set; }

		[DataMember]
		public DateTime PackagingStartDate { get; set; }

		[DataMember]
		public string GroupNumber { get; set; }

		/// <summary>
		/// A list of key/value pairs rather than a dictionary, so the same Guid can appear in more
		/// than one pair.
		/// </summary>
		[DataMember]
		public List<KeyValuePair<Guid,PrescriptionRenewableDataContract>> Selections { get; set; }

		/// <summary>
		/// Nullable; null leaves the SynMed packaging format unset.
		/// </summary>
		[DataMember]
		public SupportedSynMedPackagingType? FormatType { get; set; }

		[DataMember]
		public PrescriptionServicesDataContract FilteredPrescriptionServices { get; set; }

		[DataMember]
		public bool IncludeDeferredRx { get; set; }

		[DataMember]
		public bool IsSendToPillCounter { get; set; }

		[DataMember]
		public Dictionary<Guid, DeviceDataContract> PrescriptionsPillCounterDevice { get; set; }
	}
}

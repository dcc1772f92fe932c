/*
 * One content entry: a string Uuid, a patient id, an Rx number, a decimal quantity and an
 * administration date. Every member is tagged UssIncluded as well as DataMember. Lists of these
 * form DispenserPatientContentsDataContract.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserPatientContentDataContract
	{
		[DataMember]
		[UssIncluded]
		public string Uuid { get; set; }

		[DataMember]
		[UssIncluded]
		public Guid PatientId { get; set; }

		[DataMember]
		[UssIncluded]
		public long RxNumber { get; set; }

		[DataMember]
		[UssIncluded]
		public decimal Quantity { get; set; }

		[DataMember]
		[UssIncluded]
		public DateTime AdministrationDate { get; set; }
	}
}

/*
 * Serializable data contract holding the patient unique id for an in-batch prescriptions lookup.
 */
using Infrastructure.DataContract.Interface;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetInBatchPrescriptionsDataContract
	{
		[DataMember]
		public Guid PatientUniqueId { get; set; }
	}
}

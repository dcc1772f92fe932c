/*
 * Pairs a patient contract with a prescription services contract. Lists of these form the Payload
 * of dispenser inputs, remote request parameters and loaded request parameters.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserInputPayloadDataContract : DataContractBase
	{
		[DataMember]
		public PatientDataContract Patient { get; set; }

		[DataMember]
		public PrescriptionServicesDataContract PrescriptionServices { get; set; }
	}
}

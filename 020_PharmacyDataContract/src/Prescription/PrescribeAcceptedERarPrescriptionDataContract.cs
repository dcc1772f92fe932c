/*
 * Extends the copy-prescription contract with an Rx number parameter and the accepted eRAR
 * prescription item, so one object carries both the copy data and the eRAR item.
 */
using Pharmacy.DataContract.TorsaTro;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class PrescribeAcceptedERarPrescriptionDataContract : CopyPrescriptionDataContract
	{
		public PrescribeAcceptedERarPrescriptionDataContract()
		{
		}

		/// <summary>
		/// Takes the inherited members from an existing copy contract through CopyFrom; the two
		/// members declared here are left unset and must be assigned afterwards.
		/// </summary>
		public PrescribeAcceptedERarPrescriptionDataContract(CopyPrescriptionDataContract data)
		{
			CopyFrom(data);
		}

		[DataMember]
		public string PrescriptionRxNumberParameter { get; set; }

		[DataMember]
		public TorsaTroERarPrescriptionItemDataContract ERarPrescription { get; set; }
	}
}

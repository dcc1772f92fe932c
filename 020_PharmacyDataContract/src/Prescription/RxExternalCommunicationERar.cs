using Infrastructure.DataContract.Attributes;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	/// <summary>
	/// Count of eRAR prescriptions from TorsaTro.
	/// </summary>
	[DataContract]
	public class RxExternalCommunicationERar
	{
		[DataMember]
		public int TorsaTroERarPrescriptionCount { get; set; }
	}
}

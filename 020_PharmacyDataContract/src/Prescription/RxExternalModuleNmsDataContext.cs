/*
 * Serializable context holding one flag that requests NMS transmission.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class RxExternalModuleNmsDataContext
	{
		[DataMember]
		public bool IsRequestNmsTransmission { get; set; }
	}
}

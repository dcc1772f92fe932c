/*
 * Serializable context wrapping one eRAR count object. The constructor creates that object so new
 * instances never hold null, but deserialization need not run constructors.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class RxExternalCommunicationDataContext
	{
		public RxExternalCommunicationDataContext()
		{
			ExternalCommunicationErar = new RxExternalCommunicationERar();
		}

		[DataMember]
		public RxExternalCommunicationERar ExternalCommunicationErar { get; set; }
	}
}

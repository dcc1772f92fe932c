/*
 * Serializable holder for an optional packaging-fee prescription service unique id.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class RxAdminServPackagingFee
	{
		[DataMember]
		public Guid? PackagingFeePrescriptionServiceUniqueId { get; set; }
	}
}

using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	/// <summary>
	///     Represents the information related to BC's PrescriptionServiceDurResult
	/// </summary>
	[DataContract]
	public class RxPrescriptionServiceDurResults
	{
		/// <summary>
		///     Gets or sets the PrescriptionServiceDurResult list
		/// </summary>
		[DataMember]
		public PrescriptionServiceDurResultDataContract[] PrescriptionServiceDurResults { get; set; }
	}
}

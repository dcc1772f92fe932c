/*
 * Extends the compound request contract, so a reply repeats the prescription id and optional
 * service id and adds the compound itself.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetPrescriptionCompoundResultDataContract : GetPrescriptionCompoundDataContract
	{
		[DataMember]
		public PrescriptionCompoundDataContract PrescriptionCompound { get; set; }
	}
}

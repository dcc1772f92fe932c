/*
 * Serializable data contract wrapping one vigilance prescription to be checked for DUR analysis
 * inclusion.
 */
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetIsIncludedInDurAnalysisDataContract
	{
		[DataMember]
		public VigilancePrescription VigilancePrescription { get; set; }
	}
}

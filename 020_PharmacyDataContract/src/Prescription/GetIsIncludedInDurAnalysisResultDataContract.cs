/*
 * Extends the DUR request contract, so a reply repeats the vigilance prescription and adds the
 * inclusion flag.
 */
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetIsIncludedInDurAnalysisResultDataContract : GetIsIncludedInDurAnalysisDataContract
	{
		[DataMember]
		public bool IsIncludedInDurAnalysis { get; set; }
	}
}

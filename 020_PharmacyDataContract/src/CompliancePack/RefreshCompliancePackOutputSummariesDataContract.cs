/*
 * Returns refreshed compliance-pack output summaries, along with a flag saying whether any
 * compliance-pack output exists.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
	[DataContract]
	public class RefreshCompliancePackOutputSummariesDataContract
	{
		[DataMember]
		public CompliancePackOutputSummaryDataContract[] CompliancePackOutputSummaries { get; set; }

		[DataMember]
		public bool HasCompliancePackOutput { get; set; }
	}
}

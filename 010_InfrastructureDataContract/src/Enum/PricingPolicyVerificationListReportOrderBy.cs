/*
 * Sort choices for the pricing policy verification list report.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
	[EnumResource(typeof(Resources.Enum.PricingPolicyVerificationListReportOrderBy))]
	public enum PricingPolicyVerificationListReportOrderBy
	{
		PricingPolicy = 0,

		/// <summary>
		/// Unnumbered members count up from 0, so DaysSupply is 4, and reordering them shifts those
		/// values.
		/// </summary>
		ServiceDate,

		RxNumber,

		ProductName,

		DaysSupply,
	}
}

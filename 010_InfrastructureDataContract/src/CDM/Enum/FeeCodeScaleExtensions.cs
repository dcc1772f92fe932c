/*
 * Maps each fee code scale to its grid pricing line type, one fixed pair per scale, with Mixed
 * going to GridLink. Any other value throws instead of falling back to a default.
 */
using Infrastructure.DataContract.Pricing.Enum;

namespace Infrastructure.DataContract.CDM.Enum
{
	public static class FeeCodeScaleExtensions
	{
		public static PricingLineType GetPricingLineType(this FeeCodeScale feeCodeScale)
		{
			switch (feeCodeScale)
			{
				case FeeCodeScale.Cost:
					return PricingLineType.GridCost;
				case FeeCodeScale.DaysSupply:
					return PricingLineType.GridDuration;
				case FeeCodeScale.Fixed:
					return PricingLineType.GridFixed;
				case FeeCodeScale.Mixed:
					return PricingLineType.GridLink;
				case FeeCodeScale.Product:
					return PricingLineType.GridProduct;
				case FeeCodeScale.Quantity:
					return PricingLineType.GridQuantity;
				case FeeCodeScale.Unit:
					return PricingLineType.GridUnit;
				// An integer cast to the enum with no matching member lands here and prints as its
				// number, for example 42.
				default: throw new System.SystemException("no PricingLineType found for feeCodeScale" + feeCodeScale.ToString());
			}
		}
	}
}

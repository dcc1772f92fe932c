/*
 * Creates transaction contracts whose constructor sets TransactionType to Adjustment, so instances
 * built in code start as adjustments.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Enum;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class AdjustmentDataContract : TransactionDataContract
	{
		public AdjustmentDataContract() : base()
		{
			TransactionType = TransactionType.Adjustment;
		}
	}
}

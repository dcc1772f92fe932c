/*
 * A three-way choice for printing a receipt linked to an account receivable: never, manually or
 * always.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
	[EnumResource(typeof(Resources.Enum.PrintReceiptLinkedToAccountReceivableOption))]
	public enum PrintReceiptLinkedToAccountReceivableOption
	{
		Never = 0,
		Manually = 1,
		Always = 2
	}
}

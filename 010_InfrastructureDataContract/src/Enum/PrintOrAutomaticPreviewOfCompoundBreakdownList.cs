/*
 * Bit flags for printing or previewing on creation, modification, refill and group batch refill,
 * plus one bit that includes cost.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
	[Flags()]
	[EnumResource(typeof(Resources.Enum.PrintOrAutomaticPreviewOfCompoundBreakdownList))]
	public enum PrintOrAutomaticPreviewOfCompoundBreakdownList
	{
		None = 0,
		PrintOnCreation = 0x1,
		PreviewOnCreation = 0x2,
		PrintOnModification = 0x4,
		PreviewOnModification = 0x8,
		PrintOnRefill = 0x10,
		PreviewOnRefill = 0x20,

		/// <summary>
		/// IncludeCost takes 0x40, which pushes group batch refill to 0x80, unlike the preparation
		/// flags.
		/// </summary>
		IncludeCost = 0x40,
		PrintOnGroupBatchRefill = 0x80
	}
}

/*
 * Bit flags for printing or previewing on creation, modification, refill and group batch refill,
 * without the breakdown list's cost bit.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
	[Flags()]
	[EnumResource(typeof(Resources.Enum.PrintOrAutomaticPreviewOfCompoundPreparation))]
	public enum PrintOrAutomaticPreviewOfCompoundPreparation
	{
		None = 0,
		PrintOnCreation = 0x1,
		PreviewOnCreation = 0x2,
		PrintOnModification = 0x4,
		PreviewOnModification = 0x8,
		PrintOnRefill = 0x10,
		PreviewOnRefill = 0x20,
		/// <summary>
		/// This is 0x40 here but 0x80 in the breakdown list flags, so raw values don't carry over.
		/// </summary>
		PrintOnGroupBatchRefill = 0x40
	}
}

/*
 * Bit flags for the counselling sheet: when it is printed directly or previewed on Rx creation,
 * modification, copy and deferred refill, which Rx kinds it includes, and whether sig, auxiliary
 * sheet and schedule calendar print.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
	[Flags()]
	[EnumResource(typeof(Resources.Enum.PrintOrAutomaticPreviewOfCounsellingSheet))]
	public enum PrintOrAutomaticPreviewOfCounsellingSheet
	{
		None = 0,
		/// <summary>
		/// Each event has its own direct-print, preview and with-auxiliary bits, so
		/// DirectPrintingOnRxCreation combined with PreviewOnRxCreation is 0x3.
		/// </summary>
		DirectPrintingOnRxCreation = 0x1,
		PreviewOnRxCreation = 0x2,
		DirectPrintingOnRxModification = 0x4,
		PreviewOnRxModification = 0x8,
		PrintScheduleCalendarOnCounsellingSheet = 0x10,
		IncludeOtcRx = 0x40,
		IncludeReferenceRx = 0x80,
		IncludeDeferredRx = 0x100,
		DirectPrintingWithAuxiliaryOnRxCreation = 0x200,
		DirectPrintingWithAuxiliaryOnRxModification = 0x400,
		PrintSigWhenManageRx = 0x800,
		PrintAuxiliarySheetOnDirectPrinting = 0x1000,
		IncludeAuxiliarySheetByDefaultOnManualPrinting = 0x2000,
		DirectPrintingOnRxCopy = 0x4000,
		PreviewOnRxCopy = 0x8000,
		DirectPrintingWithAuxiliaryOnRxCopy = 0x10000,
		PrintSigWhenPrintingOnDemand = 0x20000,

		/// <summary>
		/// The leading zero has no effect: this is 0x40000, the next bit after 0x20000.
		/// </summary>
		DirectPrintingOnDeferredRxRefill = 0x040000,
		PreviewOnDeferredRxRefill = 0x080000,
		DirectPrintingOnDeferredRxBatchRefill = 0x100000,
		DirectPrintingWithAuxiliaryOnDeferredRxRefill = 0x200000,
		DirectPrintingWithAuxiliaryOnDeferredRxBatchRefill = 0x400000,
		/// <summary>
		/// The top bit is 0x800000, so every flag fits well inside an int.
		/// </summary>
		GenerateAndAutomaticallyDisplayPreview = 0x800000
	}
}

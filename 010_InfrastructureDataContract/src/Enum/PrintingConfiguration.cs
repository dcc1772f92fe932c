/*
 * Bit flags for when labels print or preview, which Rx kinds they include, and behaviour after a
 * claim and on Rx delete.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
	/// <summary>
	/// Its resource type is PrintOrPreviewLabel rather than one named after the enum.
	/// </summary>
	[Flags()]
	[EnumResource(typeof(PrintOrPreviewLabel))]
	public enum PrintingConfiguration
	{
		None = 0,
		PrintOnCreation = 0x1,
		PreviewOnCreation = 0x2,
		PrintOnModification = 0x4,
		PreviewOnModification = 0x8,
		PrintOnRefill = 0x10,
		PreviewOnRefill = 0x20,
		LabelPrintAndPreviewAfterClaim = 0x40,
		IncludeOtcRx = 0x80,
		IncludeReferenceRx = 0x100,
		IncludeAdministrativeRx = 0x200,
		IncludeDeferredRx = 0x400,
		PrintOnGroupBatchRefill = 0x800,

		/// <summary>
		/// The delete bits follow group batch refill at 0x800, so all fourteen bits set gives
		/// 0x3FFF.
		/// </summary>
		PrintOnRxDelete = 0x1000,
		PreviewOnRxDelete = 0x2000
	}
}

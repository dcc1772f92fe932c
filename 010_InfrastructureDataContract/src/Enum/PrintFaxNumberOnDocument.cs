/*
 * Bit flags for the printed documents that show a fax number, with one bit per document so several
 * can be combined.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
	[Flags]
	[EnumResource(typeof(Resources.Enum.PrintFaxNumberOnDocument))]
	public enum PrintFaxNumberOnDocument
	{
		None = 0x0,

		RxLabel = 0x1,

		PatientLabel = 0x2,

		CompliancePack = 0x4,

		DetailedRxList = 0x8,

		PocketRxList = 0x10,

		RxScheduleList = 0x20,

		PreparationBreakdownList = 0x40,

		IncomeTaxReceiptAndAdvancedReceipt = 0x80,

		Receipt = 0x100,

		MARChart = 0x200,

		DeliveryForm = 0x400,

		/// <summary>
		/// This is the highest bit, so selecting every document gives 0xFFF.
		/// </summary>
		TorsaTroLabel = 0x800
	}
}

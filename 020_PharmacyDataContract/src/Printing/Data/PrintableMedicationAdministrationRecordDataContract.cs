using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
	///<summary>
	///<value>
	/// DataContract to print PrintableMedicationAdministrationRecordDataContract
	///</value>
	///</summary>
	public class PrintableMedicationAdministrationRecordDataContract : PrintableDataContract
	{
		#region Fields and Properties

		/// <summary>
		/// 19 is the narrowest day column. Computed widths never go below it.
		/// </summary>
		public const short MinColumnWidth = 19;
		public const short MinColumnWidthForPeriodWeeks = 59;
		/// <summary>
		/// This is the upper bound for a widened day column in days mode.
		/// </summary>
		public const short MaxColumnWidth = 38;

		/// <summary>
		/// These are the fixed widths left of the calendar. They are added to the column total in
		/// the total-section-width properties.
		/// </summary>
		public const short MarChartFormat1LeftSectionWidth = 233;
		public const short MarChartFormat2LeftSectionWidth = 385;

		private PrintingMedicationAdministrationRecordParamDataContract PrintingMedicationAdministrationRecordParam { get; set; }

		/// <summary>
		/// Get Mar Chart Column Width
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartColumnWidth)]
		public string MarChartColumnWidth { get; set; }

		/// <summary>
		/// This is null when the request gives no per-page value. The full format maximum then
		/// applies per page.
		/// </summary>
		public short? NumberOfDaysPerPage { get; private set; }
		private bool _isMarChartHoleVisible;
		private bool _isMarChartLandscapeHoleVisible;

		public short MaxPeriodCountInCurrentFormat
		{
			get
			{
				// Weeks mode allows 9 columns whatever the format. Only days mode depends on the
				// format.
				if (MarChartPeriod == MarChartPeriod.Weeks) return 9;

				switch (MarChartFormat)
				{
					case MarChartFormat.Portrait:
						return 28;
					case MarChartFormat.Landscape:
						// Format2 has the largest capacity, 40. That is why 40 Date, Day,
						// VisibilityDay and ColumnWidthDay slots, 0 to 39, exist.
						return 40;
					case MarChartFormat.LandscapeCondensed:
						return 31;
					default:
						// An unknown format throws here. That throw reaches the constructor
						// through CalculateMarChartColumnWidth and the page count.
						throw new Exception("Invalid MarChartFormat item");
				}
			}
		}

		private void CalculateMarChartColumnWidth()
		{
			// "*" is star sizing: the calendar boxes share whatever width is left. The total-width
			// properties cannot parse "*" as a number, so they fall back to the full page width.
			if (PrintingMedicationAdministrationRecordParam.UseAllSpaceForCalendarBoxes)
			{
				MarChartColumnWidth = "*";
			}
			else
			{
				if (MarChartPeriod == MarChartPeriod.Weeks)
				{
					// The weekly columns use a fixed width of 59 and ignore the per-page value.
					MarChartColumnWidth = MinColumnWidthForPeriodWeeks.ToString();
				}
				else
				{
					short calculatedColumnWidth = MinColumnWidth;
					// The width is widened only when fewer days than the format maximum fit on a
					// page. Fewer columns then share the space that MaxPeriodCountInCurrentFormat
					// columns of MinColumnWidth would take. A null per-page value, or one at or
					// above the maximum, keeps the minimum of 19.
					if (NumberOfDaysPerPage != null && NumberOfDaysPerPage.Value < MaxPeriodCountInCurrentFormat)
					{
						// The product is computed in int before the cast, so the division
						// truncates. Example: Format1 (maximum 28) with 20 days per page gives 19
						// * 28 / 20 = 532 / 20 = 26. With 14 days per page it gives 38, and with 7
						// it gives 76, which line 84 caps at 38.
						calculatedColumnWidth = (short)(MinColumnWidth * MaxPeriodCountInCurrentFormat / NumberOfDaysPerPage.Value);

						if (calculatedColumnWidth > MinColumnWidth)
						{
							// This clamps the widened width to the range 20 to 38. Line 88 handles
							// results that are not above the minimum.
							calculatedColumnWidth = (calculatedColumnWidth <= MaxColumnWidth) ? calculatedColumnWidth : MaxColumnWidth;
						}
						else
						{
							calculatedColumnWidth = MinColumnWidth;
						}
					}
					MarChartColumnWidth = calculatedColumnWidth.ToString();
				}
			}
		}

		public short NumberOfPeriodCountDisplayed
		{
			get
			{
				if (NumberOfDaysPerPage != null)
				{
					// A per-page value larger than the format maximum is clamped to the maximum.
					// In weeks mode a per-page value also takes priority over PeriodCount.
					return (NumberOfDaysPerPage.Value > MaxPeriodCountInCurrentFormat) ? MaxPeriodCountInCurrentFormat : NumberOfDaysPerPage.Value;
				}

				// Without a per-page value, every period is shown up to the format maximum.
				// PeriodCount is cast to short before the comparison.
				return ((short)PeriodCount > MaxPeriodCountInCurrentFormat) ? MaxPeriodCountInCurrentFormat : (short)PeriodCount;
			}
		}

		/// <summary>
		/// Display or Hide Mar Chart Hole
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartHoleVisibility)]
		public string MarChartHoleVisibility
		{
			get
			{
				return _isMarChartHoleVisible ? Visible : Collapsed;
			}
		}

		/// <summary>
		/// Display or Hide Mar Chart Landscape Hole
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartLandscapeHoleVisibility)]
		public string MarChartLandscapeHoleVisibility
		{
			get
			{
				return _isMarChartLandscapeHoleVisible ? Visible : Collapsed;
			}
		}

		private MarChartFormat MarChartFormat { get; set; }
		private MarChartPeriod MarChartPeriod { get; set; }
		public bool DisplayPrescriber { get; set; }
		public bool DisplayColumnOfInitialsInCalendar { get; set; }
		public bool DisplayPatientAddress { get; set; }

		private DateTime EntryDate { get; set; }

		public int PeriodCount { get; set; }

		/// <summary>
		/// PagesCount is set once in the constructor. ChangePage does not update it.
		/// </summary>
		public int PagesCount { get; private set; }

		/// <summary>
		/// Get Mar Chart Note
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartNote)]
		public string MarChartNote
		{
			get { return PrintingMedicationAdministrationRecordParam.Note ?? ""; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor for PrintableMedicationAdministrationRecordDataContract
		/// </summary>
		/// <param name="printingMedicationAdministrationRecordParam"></param>
		/// <param name="cultureInfo"></param>
		/// <param name="timeZoneInfo"></param>
		public PrintableMedicationAdministrationRecordDataContract(PrintingMedicationAdministrationRecordParamDataContract printingMedicationAdministrationRecordParam, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
			: base(cultureInfo, timeZoneInfo)
		{
			// A null request is replaced by a default instance, so the properties that read
			// PrintingMedicationAdministrationRecordParam later never see null.
			PrintingMedicationAdministrationRecordParam = printingMedicationAdministrationRecordParam ?? new PrintingMedicationAdministrationRecordParamDataContract();
			EntryDate = PrintingMedicationAdministrationRecordParam.StartDate ?? DateTime.Now;
			// The default is 9 when weeks are chosen and NumberOfWeeks is null, and 7 when days
			// are chosen and NumberOfDays is null.
			PeriodCount = PrintingMedicationAdministrationRecordParam.Period == MarChartPeriod.Weeks ? (PrintingMedicationAdministrationRecordParam.NumberOfWeeks ?? 9) : (PrintingMedicationAdministrationRecordParam.NumberOfDays ?? 7);
			// Lines 170 to 175 test the original argument rather than the replaced one. With a
			// null request the defaults are Format1, Days, every display flag false and no
			// per-page value.
			MarChartFormat = printingMedicationAdministrationRecordParam != null ? printingMedicationAdministrationRecordParam.Format : MarChartFormat.Portrait;
			MarChartPeriod = printingMedicationAdministrationRecordParam != null ? printingMedicationAdministrationRecordParam.Period : MarChartPeriod.Days;
			DisplayPrescriber = printingMedicationAdministrationRecordParam != null ? printingMedicationAdministrationRecordParam.DisplayPrescriber : false;
			DisplayColumnOfInitialsInCalendar = printingMedicationAdministrationRecordParam != null && printingMedicationAdministrationRecordParam.DisplayColumnOfInitialsInCalendar;
			DisplayPatientAddress = printingMedicationAdministrationRecordParam != null ? printingMedicationAdministrationRecordParam.DisplayPatientAddress : false;
			NumberOfDaysPerPage = (printingMedicationAdministrationRecordParam == null) ? null : printingMedicationAdministrationRecordParam.NumberOfDaysPerPage;
			// The portrait hole applies only to Format1. The landscape hole on the next line
			// applies to Format2 and Format3, so at most one of the two is ever visible.
			_isMarChartHoleVisible = printingMedicationAdministrationRecordParam != null && printingMedicationAdministrationRecordParam.ManageSheetHole
				&& MarChartFormat == MarChartFormat.Portrait;
			_isMarChartLandscapeHoleVisible = printingMedicationAdministrationRecordParam != null && printingMedicationAdministrationRecordParam.ManageSheetHole
													&& (MarChartFormat == MarChartFormat.Landscape || MarChartFormat == MarChartFormat.LandscapeCondensed);

			// This must run after format, period and NumberOfDaysPerPage are assigned, because the
			// width depends on all three.
			CalculateMarChartColumnWidth();
			// PagesCount starts at 1. It stays 1 when PeriodCount fits within the format maximum
			// and no smaller per-page value is set.
			PagesCount = 1;
			// && binds tighter than ||, so this reads (PeriodCount over the format maximum with no
			// per-page value) or (per-page value at or above the maximum). In both cases a page
			// holds MaxPeriodCountInCurrentFormat periods. Example: Format1 with PeriodCount 60
			// and no per-page value gives Ceiling(60 / 28) = 3 pages.
			if (PeriodCount > MaxPeriodCountInCurrentFormat && NumberOfDaysPerPage == null || (NumberOfDaysPerPage != null && NumberOfDaysPerPage >= MaxPeriodCountInCurrentFormat))
				PagesCount = (int)Math.Ceiling((decimal)PeriodCount / MaxPeriodCountInCurrentFormat);
			else if (NumberOfDaysPerPage != null && NumberOfDaysPerPage < MaxPeriodCountInCurrentFormat)
				PagesCount = (int)Math.Ceiling((decimal)PeriodCount / NumberOfDaysPerPage.Value);

		}

		#endregion

		#region Method

		/// <summary>
		/// This moves to the next page by advancing EntryDate and consuming the periods just
		/// printed. Call it once per page after the current page has been read.
		/// </summary>
		public void ChangePage()
		{
			//First of all we need to calculate how much to increment EntryDate. The value is: NumberOfDaysPerPage or MaxPeriodCountInCurrentFormat
			//The value depends also on MarChartPeriod. If we have weeks, we set the offset to 7
			//Then, we need to calculate the moved entry date
			//Ex: EntryDate = 11/11/1800, MarChartFormat1, NumberOfDaysPerPage = 5, selected days: 12/11/1800, 13/11/1800. The offset here is 5
			//So the new EntryDate will be: 11/11/1800 + 5 = 16/11/1800
			//Third step, the Period count (the number of days to display) will decrement
			short value = (NumberOfDaysPerPage != null && NumberOfDaysPerPage < MaxPeriodCountInCurrentFormat) ? NumberOfDaysPerPage.Value : MaxPeriodCountInCurrentFormat;
			// In weeks mode, value counts weeks, so EntryDate moves 7 days per week shown.
			EntryDate = EntryDate.AddDays(value * ((MarChartPeriod == MarChartPeriod.Weeks) ? 7 : 1));
			// PeriodCount becomes the number of periods still to print from the new EntryDate.
			// FormatDate and FormatDay blank every index at or past it, which trims the last page.
			PeriodCount -= value;
		}

		#endregion

		/// <summary>
		/// Get Date 0
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date0)]
		public string Date0 { get { return FormatDate(0); } }

		/// <summary>
		/// Get Date 1
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date1)]
		public string Date1 { get { return FormatDate(1); } }

		/// <summary>
		/// Get Date 2
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date2)]
		public string Date2 { get { return FormatDate(2); } }

		/// <summary>
		/// Get Date 3
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date3)]
		public string Date3 { get { return FormatDate(3); } }

		/// <summary>
		/// Get Date 4
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date4)]
		public string Date4 { get { return FormatDate(4); } }

		/// <summary>
		/// Get Date 5
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date5)]
		public string Date5 { get { return FormatDate(5); } }

		/// <summary>
		/// Get Date 6
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date6)]
		public string Date6 { get { return FormatDate(6); } }

		/// <summary>
		/// Get Date 7
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date7)]
		public string Date7 { get { return FormatDate(7); } }

		/// <summary>
		/// Get Date 8
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date8)]
		public string Date8 { get { return FormatDate(8); } }

		/// <summary>
		/// Get Date 9
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date9)]
		public string Date9 { get { return FormatDate(9); } }

		/// <summary>
		/// Get Date 10
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date10)]
		public string Date10 { get { return FormatDate(10); } }

		/// <summary>
		/// Get Date 11
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date11)]
		public string Date11 { get { return FormatDate(11); } }

		/// <summary>
		/// Get Date 12
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date12)]
		public string Date12 { get { return FormatDate(12); } }

		/// <summary>
		/// Get Date 13
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date13)]
		public string Date13 { get { return FormatDate(13); } }

		/// <summary>
		/// Get Date 14
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date14)]
		public string Date14 { get { return FormatDate(14); } }

		/// <summary>
		/// Get Date 15
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date15)]
		public string Date15 { get { return FormatDate(15); } }

		/// <summary>
		/// Get Date 16
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date16)]
		public string Date16 { get { return FormatDate(16); } }

		/// <summary>
		/// Get Date 17
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date17)]
		public string Date17 { get { return FormatDate(17); } }

		/// <summary>
		/// Get Date 18
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date18)]
		public string Date18 { get { return FormatDate(18); } }

		/// <summary>
		/// Get Date 19
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date19)]
		public string Date19 { get { return FormatDate(19); } }

		/// <summary>
		/// Get Date 20
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date20)]
		public string Date20 { get { return FormatDate(20); } }

		/// <summary>
		/// Get Date 21
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date21)]
		public string Date21 { get { return FormatDate(21); } }

		/// <summary>
		/// Get Date 22
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date22)]
		public string Date22 { get { return FormatDate(22); } }

		/// <summary>
		/// Get Date 23
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date23)]
		public string Date23 { get { return FormatDate(23); } }

		/// <summary>
		/// Get Date 24
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date24)]
		public string Date24 { get { return FormatDate(24); } }

		/// <summary>
		/// Get Date 25
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date25)]
		public string Date25 { get { return FormatDate(25); } }

		/// <summary>
		/// Get Date 26
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date26)]
		public string Date26 { get { return FormatDate(26); } }

		/// <summary>
		/// Get Date 27
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date27)]
		public string Date27 { get { return FormatDate(27); } }

		/// <summary>
		/// Get Date 28
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date28)]
		public string Date28 { get { return FormatDate(28); } }

		/// <summary>
		/// Get Date 29
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date29)]
		public string Date29 { get { return FormatDate(29); } }

		/// <summary>
		/// Get Date 30
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date30)]
		public string Date30 { get { return FormatDate(30); } }

		/// <summary>
		/// Get Date 31
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date31)]
		public string Date31 { get { return FormatDate(31); } }

		/// <summary>
		/// Get Date 32
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date32)]
		public string Date32 { get { return FormatDate(32); } }

		/// <summary>
		/// Get Date 33
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date33)]
		public string Date33 { get { return FormatDate(33); } }

		/// <summary>
		/// Get Date 34
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date34)]
		public string Date34 { get { return FormatDate(34); } }

		/// <summary>
		/// Get Date 35
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date35)]
		public string Date35 { get { return FormatDate(35); } }

		/// <summary>
		/// Get Date 36
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date36)]
		public string Date36 { get { return FormatDate(36); } }

		/// <summary>
		/// Get Date 37
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date37)]
		public string Date37 { get { return FormatDate(37); } }

		/// <summary>
		/// Get Date 38
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date38)]
		public string Date38 { get { return FormatDate(38); } }

		/// <summary>
		/// Get Date 39
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Date39)]
		public string Date39 { get { return FormatDate(39); } }

		private string FormatDate(int dateIndex)
		{
			// Weeks mode returns an empty date here, because FormatDay already shows the week's
			// day range. Indices at or past PeriodCount are blank so the last page shows no dates
			// beyond the period.
			return (dateIndex < PeriodCount && MarChartPeriod == MarChartPeriod.Days) ? EntryDate.AddDays(dateIndex).ToString("dd", CultureInfo) : "";
		}

		/// <summary>
		/// Get Day 0
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day0)]
		public string Day0 { get { return FormatDay(0); } }

		/// <summary>
		/// Get Day 1
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day1)]
		public string Day1 { get { return FormatDay(1); } }

		/// <summary>
		/// Get Day 2
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day2)]
		public string Day2 { get { return FormatDay(2); } }

		/// <summary>
		/// Get Day 3
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day3)]
		public string Day3 { get { return FormatDay(3); } }

		/// <summary>
		/// Get Day 4
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day4)]
		public string Day4 { get { return FormatDay(4); } }

		/// <summary>
		/// Get Day 5
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day5)]
		public string Day5 { get { return FormatDay(5); } }

		/// <summary>
		/// Get Day 6
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day6)]
		public string Day6 { get { return FormatDay(6); } }

		/// <summary>
		/// Get Day 7
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day7)]
		public string Day7 { get { return FormatDay(7); } }

		/// <summary>
		/// Get Day 8
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day8)]
		public string Day8 { get { return FormatDay(8); } }

		/// <summary>
		/// Get Day 9
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day9)]
		public string Day9 { get { return FormatDay(9); } }

		/// <summary>
		/// Get Day 10
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day10)]
		public string Day10 { get { return FormatDay(10); } }

		/// <summary>
		/// Get Day 11
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day11)]
		public string Day11 { get { return FormatDay(11); } }

		/// <summary>
		/// Get Day 12
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day12)]
		public string Day12 { get { return FormatDay(12); } }

		/// <summary>
		/// Get Day 13
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day13)]
		public string Day13 { get { return FormatDay(13); } }

		/// <summary>
		/// Get Day 14
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day14)]
		public string Day14 { get { return FormatDay(14); } }

		/// <summary>
		/// Get Day 15
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day15)]
		public string Day15 { get { return FormatDay(15); } }

		/// <summary>
		/// Get Day 16
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day16)]
		public string Day16 { get { return FormatDay(16); } }

		/// <summary>
		/// Get Day 17
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day17)]
		public string Day17 { get { return FormatDay(17); } }

		/// <summary>
		/// Get Day 18
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day18)]
		public string Day18 { get { return FormatDay(18); } }

		/// <summary>
		/// Get Day 19
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day19)]
		public string Day19 { get { return FormatDay(19); } }

		/// <summary>
		/// Get Day 20
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day20)]
		public string Day20 { get { return FormatDay(20); } }

		/// <summary>
		/// Get Day 21
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day21)]
		public string Day21 { get { return FormatDay(21); } }

		/// <summary>
		/// Get Day 22
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day22)]
		public string Day22 { get { return FormatDay(22); } }

		/// <summary>
		/// Get Day 23
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day23)]
		public string Day23 { get { return FormatDay(23); } }

		/// <summary>
		/// Get Day 24
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day24)]
		public string Day24 { get { return FormatDay(24); } }

		/// <summary>
		/// Get Day 25
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day25)]
		public string Day25 { get { return FormatDay(25); } }

		/// <summary>
		/// Get Day 26
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day26)]
		public string Day26 { get { return FormatDay(26); } }

		/// <summary>
		/// Get Day 27
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day27)]
		public string Day27 { get { return FormatDay(27); } }

		/// <summary>
		/// Get Day 28
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day28)]
		public string Day28 { get { return FormatDay(28); } }

		/// <summary>
		/// Get Day 29
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day29)]
		public string Day29 { get { return FormatDay(29); } }

		/// <summary>
		/// Get Day 30
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day30)]
		public string Day30 { get { return FormatDay(30); } }

		/// <summary>
		/// Get Day 31
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day31)]
		public string Day31 { get { return FormatDay(31); } }

		/// <summary>
		/// Get Day 32
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day32)]
		public string Day32 { get { return FormatDay(32); } }

		/// <summary>
		/// Get Day 33
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day33)]
		public string Day33 { get { return FormatDay(33); } }

		/// <summary>
		/// Get Day 34
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day34)]
		public string Day34 { get { return FormatDay(34); } }

		/// <summary>
		/// Get Day 35
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day35)]
		public string Day35 { get { return FormatDay(35); } }

		/// <summary>
		/// Get Day 36
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day36)]
		public string Day36 { get { return FormatDay(36); } }

		/// <summary>
		/// Get Day 37
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day37)]
		public string Day37 { get { return FormatDay(37); } }

		/// <summary>
		/// Get Day 38
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day38)]
		public string Day38 { get { return FormatDay(38); } }

		/// <summary>
		/// Get Day 39
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_Day39)]
		public string Day39 { get { return FormatDay(39); } }

		private string FormatDay(int dayIndex)
		{
			// The cut-off is PeriodCount, the periods left from EntryDate. Column visibility uses
			// NumberOfPeriodCountDisplayed instead, so a visible column can carry an empty header
			// on the last page.
			if (dayIndex < PeriodCount)
			{
				if (MarChartPeriod == MarChartPeriod.Weeks)
				{
					// Example: a week starting on the 3rd gives "03-09", the first and last day of
					// the seven-day block.
					return EntryDate.AddDays(dayIndex * 7).ToString("dd", CultureInfo) + '-' + EntryDate.AddDays(dayIndex * 7 + 6).ToString("dd", CultureInfo);
				}
				else
				{
					// This is the first two characters of the culture's day name.
					return CultureInfo.DateTimeFormat.GetDayName(EntryDate.AddDays(dayIndex).DayOfWeek).Substring(0, 2);
				}
			}

			return "";
		}

		/// <summary>
		/// Get Visibility Day 0
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay0)]
		public string VisibilityDay0 { get { return FormatVisibilityDay(0); } }

		/// <summary>
		/// Get Visibility Day 1
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay1)]
		public string VisibilityDay1 { get { return FormatVisibilityDay(1); } }

		/// <summary>
		/// Get Visibility Day 2
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay2)]
		public string VisibilityDay2 { get { return FormatVisibilityDay(2); } }

		/// <summary>
		/// Get Visibility Day 3
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay3)]
		public string VisibilityDay3 { get { return FormatVisibilityDay(3); } }

		/// <summary>
		/// Get Visibility Day 4
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay4)]
		public string VisibilityDay4 { get { return FormatVisibilityDay(4); } }

		/// <summary>
		/// Get Visibility Day 5
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay5)]
		public string VisibilityDay5 { get { return FormatVisibilityDay(5); } }

		/// <summary>
		/// Get Visibility Day 6
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay6)]
		public string VisibilityDay6 { get { return FormatVisibilityDay(6); } }

		/// <summary>
		/// Get Visibility Day 7
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay7)]
		public string VisibilityDay7 { get { return FormatVisibilityDay(7); } }

		/// <summary>
		/// Get Visibility Day 8
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay8)]
		public string VisibilityDay8 { get { return FormatVisibilityDay(8); } }

		/// <summary>
		/// Get Visibility Day 9
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay9)]
		public string VisibilityDay9 { get { return FormatVisibilityDay(9); } }

		/// <summary>
		/// Get Visibility Day 10
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay10)]
		public string VisibilityDay10 { get { return FormatVisibilityDay(10); } }

		/// <summary>
		/// Get Visibility Day 11
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay11)]
		public string VisibilityDay11 { get { return FormatVisibilityDay(11); } }

		/// <summary>
		/// Get Visibility Day 12
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay12)]
		public string VisibilityDay12 { get { return FormatVisibilityDay(12); } }

		/// <summary>
		/// Get Visibility Day 13
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay13)]
		public string VisibilityDay13 { get { return FormatVisibilityDay(13); } }

		/// <summary>
		/// Get Visibility Day 14
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay14)]
		public string VisibilityDay14 { get { return FormatVisibilityDay(14); } }

		/// <summary>
		/// Get Visibility Day 15
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay15)]
		public string VisibilityDay15 { get { return FormatVisibilityDay(15); } }

		/// <summary>
		/// Get Visibility Day 16
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay16)]
		public string VisibilityDay16 { get { return FormatVisibilityDay(16); } }

		/// <summary>
		/// Get Visibility Day 17
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay17)]
		public string VisibilityDay17 { get { return FormatVisibilityDay(17); } }

		/// <summary>
		/// Get Visibility Day 18
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay18)]
		public string VisibilityDay18 { get { return FormatVisibilityDay(18); } }

		/// <summary>
		/// Get Visibility Day 19
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay19)]
		public string VisibilityDay19 { get { return FormatVisibilityDay(19); } }

		/// <summary>
		/// Get Visibility Day 20
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay20)]
		public string VisibilityDay20 { get { return FormatVisibilityDay(20); } }

		/// <summary>
		/// Get Visibility Day 21
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay21)]
		public string VisibilityDay21 { get { return FormatVisibilityDay(21); } }

		/// <summary>
		/// Get Visibility Day 22
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay22)]
		public string VisibilityDay22 { get { return FormatVisibilityDay(22); } }

		/// <summary>
		/// Get Visibility Day 23
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay23)]
		public string VisibilityDay23 { get { return FormatVisibilityDay(23); } }

		/// <summary>
		/// Get Visibility Day 24
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay24)]
		public string VisibilityDay24 { get { return FormatVisibilityDay(24); } }

		/// <summary>
		/// Get Visibility Day 25
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay25)]
		public string VisibilityDay25 { get { return FormatVisibilityDay(25); } }

		/// <summary>
		/// Get Visibility Day 26
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay26)]
		public string VisibilityDay26 { get { return FormatVisibilityDay(26); } }

		/// <summary>
		/// Get Visibility Day 27
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay27)]
		public string VisibilityDay27 { get { return FormatVisibilityDay(27); } }

		/// <summary>
		/// Get Visibility Day 28
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay28)]
		public string VisibilityDay28 { get { return FormatVisibilityDay(28); } }

		/// <summary>
		/// Get Visibility Day 29
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay29)]
		public string VisibilityDay29 { get { return FormatVisibilityDay(29); } }

		/// <summary>
		/// Get Visibility Day 30
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay30)]
		public string VisibilityDay30 { get { return FormatVisibilityDay(30); } }

		/// <summary>
		/// Get Visibility Day 31
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay31)]
		public string VisibilityDay31 { get { return FormatVisibilityDay(31); } }

		/// <summary>
		/// Get Visibility Day 32
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay32)]
		public string VisibilityDay32 { get { return FormatVisibilityDay(32); } }

		/// <summary>
		/// Get Visibility Day 33
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay33)]
		public string VisibilityDay33 { get { return FormatVisibilityDay(33); } }

		/// <summary>
		/// Get Visibility Day 34
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay34)]
		public string VisibilityDay34 { get { return FormatVisibilityDay(34); } }

		/// <summary>
		/// Get Visibility Day 35
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay35)]
		public string VisibilityDay35 { get { return FormatVisibilityDay(35); } }

		/// <summary>
		/// Get Visibility Day 36
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay36)]
		public string VisibilityDay36 { get { return FormatVisibilityDay(36); } }

		/// <summary>
		/// Get Visibility Day 37
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay37)]
		public string VisibilityDay37 { get { return FormatVisibilityDay(37); } }

		/// <summary>
		/// Get Visibility Day 38
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay38)]
		public string VisibilityDay38 { get { return FormatVisibilityDay(38); } }

		/// <summary>
		/// Get Visibility Day 39
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_VisibilityDay39)]
		public string VisibilityDay39 { get { return FormatVisibilityDay(39); } }

		private string FormatVisibilityDay(int dayIndex)
		{
			// Columns past NumberOfPeriodCountDisplayed collapse, so the 40 fixed slots shrink to
			// the columns actually shown.
			return (dayIndex < NumberOfPeriodCountDisplayed) ? Visible : Collapsed;
		}

		/// <summary>
		/// Get Column Width Day 0
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay0)]
		public string ColumnWidthDay0 { get { return FormatColumnWidthDay(0); } }

		/// <summary>
		/// Get Column Width Day 1
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay1)]
		public string ColumnWidthDay1 { get { return FormatColumnWidthDay(1); } }

		/// <summary>
		/// Get Column Width Day 2
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay2)]
		public string ColumnWidthDay2 { get { return FormatColumnWidthDay(2); } }

		/// <summary>
		/// Get Column Width Day 3
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay3)]
		public string ColumnWidthDay3 { get { return FormatColumnWidthDay(3); } }

		/// <summary>
		/// Get Column Width Day 4
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay4)]
		public string ColumnWidthDay4 { get { return FormatColumnWidthDay(4); } }

		/// <summary>
		/// Get Column Width Day 5
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay5)]
		public string ColumnWidthDay5 { get { return FormatColumnWidthDay(5); } }

		/// <summary>
		/// Get Column Width Day 6
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay6)]
		public string ColumnWidthDay6 { get { return FormatColumnWidthDay(6); } }

		/// <summary>
		/// Get Column Width Day 7
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay7)]
		public string ColumnWidthDay7 { get { return FormatColumnWidthDay(7); } }

		/// <summary>
		/// Get Column Width Day 8
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay8)]
		public string ColumnWidthDay8 { get { return FormatColumnWidthDay(8); } }

		/// <summary>
		/// Get Column Width Day 9
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay9)]
		public string ColumnWidthDay9 { get { return FormatColumnWidthDay(9); } }

		/// <summary>
		/// Get Column Width Day 10
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay10)]
		public string ColumnWidthDay10 { get { return FormatColumnWidthDay(10); } }

		/// <summary>
		/// Get Column Width Day 11
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay11)]
		public string ColumnWidthDay11 { get { return FormatColumnWidthDay(11); } }

		/// <summary>
		/// Get Column Width Day 12
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay12)]
		public string ColumnWidthDay12 { get { return FormatColumnWidthDay(12); } }

		/// <summary>
		/// Get Column Width Day 13
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay13)]
		public string ColumnWidthDay13 { get { return FormatColumnWidthDay(13); } }

		/// <summary>
		/// Get Column Width Day 14
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay14)]
		public string ColumnWidthDay14 { get { return FormatColumnWidthDay(14); } }

		/// <summary>
		/// Get Column Width Day 15
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay15)]
		public string ColumnWidthDay15 { get { return FormatColumnWidthDay(15); } }

		/// <summary>
		/// Get Column Width Day 16
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay16)]
		public string ColumnWidthDay16 { get { return FormatColumnWidthDay(16); } }

		/// <summary>
		/// Get Column Width Day 17
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay17)]
		public string ColumnWidthDay17 { get { return FormatColumnWidthDay(17); } }

		/// <summary>
		/// Get Column Width Day 18
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay18)]
		public string ColumnWidthDay18 { get { return FormatColumnWidthDay(18); } }

		/// <summary>
		/// Get Column Width Day 19
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay19)]
		public string ColumnWidthDay19 { get { return FormatColumnWidthDay(19); } }

		/// <summary>
		/// Get Column Width Day 20
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay20)]
		public string ColumnWidthDay20 { get { return FormatColumnWidthDay(20); } }

		/// <summary>
		/// Get Column Width Day 21
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay21)]
		public string ColumnWidthDay21 { get { return FormatColumnWidthDay(21); } }

		/// <summary>
		/// Get Column Width Day 22
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay22)]
		public string ColumnWidthDay22 { get { return FormatColumnWidthDay(22); } }

		/// <summary>
		/// Get Column Width Day 23
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay23)]
		public string ColumnWidthDay23 { get { return FormatColumnWidthDay(23); } }

		/// <summary>
		/// Get Column Width Day 24
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay24)]
		public string ColumnWidthDay24 { get { return FormatColumnWidthDay(24); } }

		/// <summary>
		/// Get Column Width Day 25
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay25)]
		public string ColumnWidthDay25 { get { return FormatColumnWidthDay(25); } }

		/// <summary>
		/// Get Column Width Day 26
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay26)]
		public string ColumnWidthDay26 { get { return FormatColumnWidthDay(26); } }

		/// <summary>
		/// Get Column Width Day 27
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay27)]
		public string ColumnWidthDay27 { get { return FormatColumnWidthDay(27); } }

		/// <summary>
		/// Get Column Width Day 28
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay28)]
		public string ColumnWidthDay28 { get { return FormatColumnWidthDay(28); } }

		/// <summary>
		/// Get Column Width Day 29
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay29)]
		public string ColumnWidthDay29 { get { return FormatColumnWidthDay(29); } }

		/// <summary>
		/// Get Column Width Day 30
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay30)]
		public string ColumnWidthDay30 { get { return FormatColumnWidthDay(30); } }

		/// <summary>
		/// Get Column Width Day 31
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay31)]
		public string ColumnWidthDay31 { get { return FormatColumnWidthDay(31); } }

		/// <summary>
		/// Get Column Width Day 32
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay32)]
		public string ColumnWidthDay32 { get { return FormatColumnWidthDay(32); } }

		/// <summary>
		/// Get Column Width Day 33
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay33)]
		public string ColumnWidthDay33 { get { return FormatColumnWidthDay(33); } }

		/// <summary>
		/// Get Column Width Day 34
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay34)]
		public string ColumnWidthDay34 { get { return FormatColumnWidthDay(34); } }

		/// <summary>
		/// Get Column Width Day 35
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay35)]
		public string ColumnWidthDay35 { get { return FormatColumnWidthDay(35); } }

		/// <summary>
		/// Get Column Width Day 36
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay36)]
		public string ColumnWidthDay36 { get { return FormatColumnWidthDay(36); } }

		/// <summary>
		/// Get Column Width Day 37
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay37)]
		public string ColumnWidthDay37 { get { return FormatColumnWidthDay(37); } }

		/// <summary>
		/// Get Column Width Day 38
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay38)]
		public string ColumnWidthDay38 { get { return FormatColumnWidthDay(38); } }

		/// <summary>
		/// Get Column Width Day 39
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrintableMedicationAdministrationRecordDataContract_ColumnWidthDay39)]
		public string ColumnWidthDay39 { get { return FormatColumnWidthDay(39); } }

		private string FormatColumnWidthDay(int dayIndex)
		{
			// This returns one of two fixed names rather than a number. The template picks the
			// width that matches the name.
			return (dayIndex < NumberOfPeriodCountDisplayed) ? "ColumnWidth" : "ColumnWidthNotVisible";
		}

		/// <summary>
		/// Get Mar Chart Format1 Hour Section Width
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartFormat1HoaSectionWidth)]
		public string MarChartFormat1HoaSectionWidth
		{
			get
			{
				// Showing doses in the hour box switches both the hour section and the content
				// section to their wider variant. Keep this property and the next one on the same
				// flag.
				return PrintingMedicationAdministrationRecordParam.DisplayDosesInHourBox

						   ? "MarChartFormat1ShowQtyHoaSectionWidth"
						   : "MarChartFormat1NormalHoaSectionWidth";
			}
		}

		/// <summary>
		/// Get Mar Chart Format1 Content Section Width
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem
			.MarChartFormat1ContentSectionWidth)]
		public string MarChartFormat1ContentSectionWidth
		{
			get
			{
				return PrintingMedicationAdministrationRecordParam.DisplayDosesInHourBox

						   ? "MarChartFormat1ShowQtyContentSectionWidth"
						   : "MarChartFormat1NormalContentSectionWidth";
			}
		}

		/// <summary>
		/// This is the fallback total width, used when the column width is not numeric.
		/// </summary>
		private string MarcharPageWidth
		{
			// Format1 uses the 766 page width. Both other formats use 1006.
			get { return MarChartFormat == MarChartFormat.Portrait ? "766" : "1006"; }
		}

		/// <summary>
		/// Get Mar Chart Format1 Total Section Width
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartFormat1TotalSectionWidth)]
		public string MarChartFormat1TotalSectionWidth
		{
			get
			{
				short columnWidth;
				// The parse fails when MarChartColumnWidth is "*" (the use-all-space mode). In
				// that case the whole page width is returned instead of the left section plus the
				// columns.
				if (!short.TryParse(MarChartColumnWidth, out columnWidth)) return MarcharPageWidth;

				// Example: Format1 with 28 displayed columns of 19 gives 233 + 28 * 19 = 765. That
				// is just under the 766 page width returned by MarcharPageWidth.
				return (MarChartFormat1LeftSectionWidth + NumberOfPeriodCountDisplayed * columnWidth).ToString();
			}
		}

		/// <summary>
		/// Get Mar Chart Format2 Total Section Width
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartFormat2TotalSectionWidth)]
		public string MarChartFormat2TotalSectionWidth
		{
			get
			{
				short columnWidth;
				if (!short.TryParse(MarChartColumnWidth, out columnWidth)) return MarcharPageWidth;

				// Example: 40 displayed columns of 19 give 385 + 40 * 19 = 1145.
				return (MarChartFormat2LeftSectionWidth + NumberOfPeriodCountDisplayed * columnWidth).ToString();
			}
		}

		/// <summary>
		/// Get Mar Chart Period Dates
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartPeriodDates)]
		public string MarChartPeriodDates
		{
			get
			{
				// When StartDate is null, the current time is read on every get.
				DateTime startDate = PrintingMedicationAdministrationRecordParam.StartDate ?? DateTime.Now;
				return EnumHelper.GetLocalizedText(PrintingTemplateTag.MarChartPeriodText, null) +
					   ((MarChartPeriod == MarChartPeriod.Weeks)
					   ? startDate.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo) +
						" - " + EntryDate.AddDays((PeriodCount - 1) * 7 + 6)
							.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo)
					   : startDate.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo) +
						 " - " + EntryDate.AddDays(PeriodCount - 1)
							 .ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo));
			}
		}

		/// <summary>
		/// Get Mar Chart Header
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.HoaHeader)]
		public string HoaHeader
		{
			get
			{
				var header = EnumHelper.GetLocalizedText(PrintingTemplateTag.Hours, null);
				// The dose label is added on a second line only when doses are shown in the hour
				// box, matching the wider section chosen at line 1209.
				if (PrintingMedicationAdministrationRecordParam.DisplayDosesInHourBox)
				{
					header += NewLine + EnumHelper.GetLocalizedText(PrintingTemplateTag.PrescriptionQtyText, null);
				}

				return header;
			}
		}

		/// <summary>
		/// Get Mar Chart Format 1 display
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartFormat1Visibility)]
		public string MarChartFormat1Visibility { get { return (MarChartFormat != MarChartFormat.LandscapeCondensed) ? Visible : Collapsed; } }

		/// <summary>
		/// Get Mar Chart Format 2 display
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.MarChartFormat2Visibility)]
		public string MarChartFormat2Visibility { get { return (MarChartFormat == MarChartFormat.LandscapeCondensed) ? Visible : Collapsed; } }

		/// <summary>
		/// Get Prescription Service Prescriber Visibility
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrescriptionServicePrescriberVisibility)]
		public string PrescriptionServicePrescriberVisibility { get { return (DisplayPrescriber) ? Visible : Collapsed; } }

		/// <summary>
		/// Get Prescription Service Column Of Initilas In Calendar Visibility
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceColumnOfInitialsInCalendarVisibility)]
		public string PrescriptionServiceColumnOfInitialsInCalendarVisibility { get { return (DisplayColumnOfInitialsInCalendar) ? Visible : Collapsed; } }

		/// <summary>
		/// Get Prescription Service Column Of Initilas In Calendar For Format1 Visibility
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceColumnOfInitialsInCalendarFormat1Visibility)]
		public string PrescriptionServiceColumnOfInitialsInCalendarFormat1Visibility
		{
			// The Format1 layout covers both Format1 and Format2. Only Format3 uses the Format2
			// layout at line 1344. The initials column also follows this split.
			get { return (MarChartFormat != MarChartFormat.LandscapeCondensed && DisplayColumnOfInitialsInCalendar) ? Visible : Collapsed; }
		}

		/// <summary>
		/// Get Prescription Service Column Of Initilas In Calendar For Format2 Visibility
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceColumnOfInitialsInCalendarFormat2Visibility)]
		public string PrescriptionServiceColumnOfInitialsInCalendarFormat2Visibility
		{
			get { return (MarChartFormat == MarChartFormat.LandscapeCondensed && DisplayColumnOfInitialsInCalendar) ? Visible : Collapsed; }
		}

		/// <summary>
		/// Get Patient Address Visibility
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PatientAddressVisibility)]
		public string PatientAddressVisibility { get { return DisplayPatientAddress ? Visible : Collapsed; } }
	}
}

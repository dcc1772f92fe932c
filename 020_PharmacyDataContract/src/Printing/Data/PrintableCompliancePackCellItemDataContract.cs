/*
 * Holds one cell of a compliance pack calendar grid, together with the values a print template
 * reads from it through PrintingMetaData properties. The caller sets the date, the period, the
 * optional hour, the product text and the numbering flags after construction. The getters then
 * turn these into formatted dates, visibility values, an escaped time and a pictogram name. The
 * date formats depend on whether the culture is French and, for the short day column, on an
 * optional print parameter. The calendar definition and the group are kept only to choose the
 * time-of-day pictogram.
 */
using System;
using System.Globalization;
using System.Security;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableCompliancePackCellItemDataContract : PrintableDataContract
    {
        /// <summary>
        /// Used with _group only in Pictogram, to classify the administration hour.
        /// </summary>
        private readonly HoaCalendarDefinitionDataContract _hoaCalendarDefinition;
        private readonly GroupDataContract _group;
        /// <summary>
        /// When null, the short day column falls back to a culture-based numeric date; otherwise
        /// its DateFormat chooses the pattern and the culture.
        /// </summary>
        private PrintCompliancePackParamDataContract _printCompliancePackParam;

        public PrintableCompliancePackCellItemDataContract(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, CultureInfo cultureInfo, TimeZoneInfo timeZone, PrintCompliancePackParamDataContract printCompliancePackParam) :
            base(cultureInfo, timeZone)
        {
            // Runs before the fields are assigned and leaves ProductCellContent and
            // ProductPosology empty instead of null. ProductCellContentNext and
            // RxNumberingCellContent stay null until the caller sets them.
            Init();
            _hoaCalendarDefinition = hoaCalendarDefinition;
            _group = group;

            _printCompliancePackParam = printCompliancePackParam;
        }

        private void Init()
        {
            ProductCellContent = string.Empty;
            ProductPosology = string.Empty;
            IsMedicationNamesEnabled = false;
        }

        /// <summary>
        /// Each pattern has a French variant that the getters choose when
        /// CultureInfo.IsCultureFrench() returns true. The French ones put the day before the
        /// month, for example "dddd d MMMM yyyy" instead of "dddd, MMMM d yyyy".
        /// </summary>
        private const string CustomDateFormat = "dddd, MMMM d yyyy";
        private const string CustomDateFormatfrCa = "dddd d MMMM yyyy";
        private const string CustomShortDateFormat = "dd/MM/yy";
        private const string CustomShortDateFormatfrCa = "yy-MM-dd";
        private const string CustomDayOfWeekFormat = "ddd";
        private const string CustomCanadianDateFormat = "MMMM dd, yyyy";
        private const string CustomCanadianDateFormatFrCa = "dd MMMM yyyy";
        private const string CustomMonthAndDayDateFormat = "MMM dd";
        private const string CustomMonthAndDayDateFormatFrCa = "dd MMM";

        public override SubstitutionObjectType Type
        {
            get { return SubstitutionObjectType.CompliancePackList; }
        }

        public DateTime DateColumn { get; set; }

        public bool IsColumnUnused { get; set; }

        public string PeriodeOfAdminColumn { get; set; }

        /// <summary>
        /// Pictogram uses this whenever it has a value, while HourOfAdminstration also requires
        /// IsHourOfAdminstration to be true.
        /// </summary>
        public TimeSpan? HourOfAdminstrationTimeSpan { get; set; }

        public bool IsHourOfAdminstration { get; set; }

        public string ProductCellContent { get; set; }

        public string ProductCellContentNext { get; set; }

        public string RxNumberingCellContent { get; set; }

        public bool IsRxNumberingEnabled { get; set; }

        public bool IsMedicationNamesEnabled { get; set; }

        public bool IsDecodeSigEnabledEnabled { get; set; }

        public string ProductPosology { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCode)]
        public string CompliancePackBarCode { get; set; }

        public bool IsVisibleCompliancePackBarCode { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBarCodeVisibility)]
        public string CompliancePackBarCodeVisibility
        {
            get { return (!IsVisibleCompliancePackBarCode) ? Collapsed : Visible; }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayColumn)]
        public string CompliancePackCalendarShortDayColumn
        {
            get
            {
                // With no print parameter, this uses "yy-MM-dd" for French cultures and "dd/MM/yy"
                // otherwise, always in the print culture.
                if (_printCompliancePackParam == null)
                {
                    var customShortDateFormatTemp = CultureInfo.IsCultureFrench() ? CustomShortDateFormatfrCa : CustomShortDateFormat;

                    return CultureInfo.TextInfo.ToTitleCase(DateColumn.ToString(customShortDateFormatTemp, CultureInfo));
                }
                string customDateFormatTemp = string.Empty;
                CultureInfo dateColumnCultureInfo = null;
                // Numeric forces "dd/MM/yy" in the English culture constant, Alphanumeric forces
                // "yy-MM-dd" in the French culture constant, and Month uses a month-and-day
                // pattern in the print culture. Any other enum value throws.
                switch (_printCompliancePackParam.DateFormat)
                {
                    case CompliancePackDateFormat.Numeric:
                        customDateFormatTemp = CustomShortDateFormat;
                        dateColumnCultureInfo = LanguageHelper.CultureConstant.CiEn;
                        break;
                    case CompliancePackDateFormat.Alphanumeric:
                        customDateFormatTemp = CustomShortDateFormatfrCa;
                        dateColumnCultureInfo = LanguageHelper.CultureConstant.CiFr;
                        break;
                    case CompliancePackDateFormat.Month:
                        customDateFormatTemp = CultureInfo.IsCultureFrench() ? CustomMonthAndDayDateFormatFrCa : CustomMonthAndDayDateFormat; ;
                        dateColumnCultureInfo = CultureInfo;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("_printCompliancePackParam.DateFormat");
                }
                // ToTitleCase capitalizes each word, which mainly affects the month abbreviation
                // in the Month format.
                return dateColumnCultureInfo.TextInfo.ToTitleCase(DateColumn.ToString(customDateFormatTemp, dateColumnCultureInfo));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarDayColumn)]
        public string CompliancePackCalendarDayColumn
        {
            get
            {
                // Gives the full weekday, month name, day and year, with French ordering for
                // French cultures, and then title-cases the result.
                var customDateFormatTemp = CultureInfo.IsCultureFrench() ? CustomDateFormatfrCa : CustomDateFormat;

                return CultureInfo.TextInfo.ToTitleCase(DateColumn.ToString(customDateFormatTemp, CultureInfo));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarCanadianDayColumn)]
        public string CompliancePackCalendarCanadianDayColumn
        {
            get
            {
                // Gives the month name, two-digit day and year, or the day first for French
                // cultures.
                var customDateFormatTemp = CultureInfo.IsCultureFrench() ? CustomCanadianDateFormatFrCa : CustomCanadianDateFormat;

                return CultureInfo.TextInfo.ToTitleCase(DateColumn.ToString(customDateFormatTemp, CultureInfo));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarAccessibilityDayColumn)]
        public string CompliancePackCalendarAccessibilityDayColumn
        {
            get
            {
                // Adds the $Bold$ markers around the day number and converts UTC dates to the
                // print time zone; see ToShortenDateString.
                return ToShortenDateString(DateColumn);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarShortDayNameColumn)]
        public string CompliancePackCalendarShortDayNameColumn
        {
            // Removes periods from the abbreviated day name and upper-cases it, so an abbreviation
            // ending in a period prints without one.
            get { return DateColumn.ToString(CustomDayOfWeekFormat,CultureInfo).Replace(".", "").ToUpper(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarLongDayNameColumn)]
        public string CompliancePackCalendarLongDayNameColumn
        {
            get { return DateColumn.ToString("dddd", CultureInfo); }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackRxNumberingCellContent)]
        public string CompliancePackRxNumberingCellContent
        {
            get
            {
                return RxNumberingCellContent;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackRxNumberingVisibility)]
        public string CompliancePackRxNumberingVisibility
        {
            get
            {
                // Collapsed when numbering is switched off or when there is no content to show,
                // even if numbering is enabled.
                return (!IsRxNumberingEnabled || string.IsNullOrEmpty(CompliancePackRxNumberingCellContent)) ?
                    Collapsed :
                    Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContent)]
        public string CompliancePackProductCellContent
        {
            get
            {
                return ProductCellContent;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductCellContentNext)]
        public string CompliancePackProductCellContentNext
        {
            get
            {
                return ProductCellContentNext;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackColomnVisibility)]
        public string CompliancePackColomnVisibility
        {
            get
            {
                // This and CompliancePackUnUsedColomnVisibility are opposites, so an unused column
                // shows only its unused layout.
                return IsColumnUnused ? Collapsed : Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackUnUsedColomnVisibility)]
        public string CompliancePackUnUsedColomnVisibility
        {
            get
            {
                return IsColumnUnused ? Visible : Collapsed;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackMedicationNamesEnabled)]
        public string CompliancePackMedicationNamesEnabled
        {
            get { return (IsMedicationNamesEnabled) ? Visible : Collapsed; }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPeriodeOfAdminColumn)]
        public string CompliancePackPeriodeOfAdminColumn
        {
            get
            {
                return PeriodeOfAdminColumn;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HourOfAdminstration)]
        public string HourOfAdminstration
        {
            get
            {
                // Formats the time by adding the span to today's midnight and using the culture's
                // short time pattern "t", so a span of 25 hours prints as 1:00 of the next day.
                // SecurityElement.Escape replaces XML-reserved characters. The result is null when
                // the flag is off or no span is set.
                return (IsHourOfAdminstration && HourOfAdminstrationTimeSpan.HasValue) ?
                   SecurityElement.Escape(DateTime.Today.Add(HourOfAdminstrationTimeSpan.Value).ToString("t", CultureInfo)) : null;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackDecodeSigEnabled)]
        public string CompliancePackDecodeSigEnabled
        {
            get { return (IsDecodeSigEnabledEnabled) ? Visible : Collapsed; }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackProductPosology)]
        public string CompliancePackProductPosology
        {
            get
            {
                return ProductPosology;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.Pictogram)]
        public string Pictogram
        {
            get
            {
                // Tests morning, noon, dinner and night in that order, and the first match wins.
                // With no span, or a span matching no period, the result is "MorningPictogram".
                if (HourOfAdminstrationTimeSpan.HasValue)
                {
                    if (HoaTimeHelper.IsHourDuringMorning(_hoaCalendarDefinition, _group, HourOfAdminstrationTimeSpan.Value))
                        return "MorningPictogram";
                    if (HoaTimeHelper.IsHourDuringNoon(_hoaCalendarDefinition, _group, HourOfAdminstrationTimeSpan.Value))
                        return "NoonPictogram";
                    if (HoaTimeHelper.IsHourDuringDinner(_hoaCalendarDefinition, _group, HourOfAdminstrationTimeSpan.Value))
                        return "DinnerPictogram";
                    if (HoaTimeHelper.IsHourDuringNight(_hoaCalendarDefinition, _group, HourOfAdminstrationTimeSpan.Value))
                        return "NightPictogram";
                }
                return "MorningPictogram";
            }
        }

        /// <summary>
        /// Converts the date from UTC to the print time zone only when its Kind is Utc and
        /// convertFromUtc is true; the only call here uses the default of true.
        /// </summary>
        private string ToShortenDateString(DateTime dateTime, bool convertFromUtc = true)
        {
            var localDateTime = dateTime;
            if (convertFromUtc && localDateTime.Kind == DateTimeKind.Utc)
            {
                localDateTime = TimeZoneInfo.ConvertTimeFromUtc(localDateTime, TimeZoneInfo);
            }
            var abbreviatedDayOfWeekName = CultureInfo.DateTimeFormat.GetAbbreviatedDayName(localDateTime.DayOfWeek).Take(3).ToUpper();
            if (!CultureInfo.IsCultureFrench())
            {
                // Non-French layout: day name, comma, month abbreviation, bold day number, comma,
                // two-digit year. The $Bold$ and $EndBold$ markers are left in the string for the
                // template to interpret.
                return $"{abbreviatedDayOfWeekName}, {localDateTime.MonthAbbreviation(CultureInfo)} $Bold${localDateTime.Day}$EndBold$, {localDateTime.ToString("yy")}";
            }
            else
            {
                // French layout: day name, bold day number, month abbreviation and two-digit year,
                // with no commas.
                return $"{abbreviatedDayOfWeekName} $Bold${localDateTime.Day}$EndBold$ {localDateTime.MonthAbbreviation(CultureInfo)} {localDateTime.ToString("yy")}";
            }
        }
    }
}

/*
 * Wraps one calendar day for printing: a date and an ordered list of time and text pairs, exposed
 * as culture-formatted strings and a markup fragment that print templates pick up through
 * PrintingMetaData tags. The same list also backs lookup by time through GetQtyForTime.
 */
using Pharmacy.DataContract.Printing.Enum;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableCalendarEntryDataContract : PrintableDataContract
    {
        private DateTime _entryDate;
        private readonly CultureInfo _cultureInfo;
        /// <summary>
        /// Pairs of time of day and printed text. List order, not the TimeSpan key, fixes the
        /// column each text lands in. The list is kept as the reference passed in and is exposed as
        /// is through EntryValues.
        /// </summary>
        private readonly List<KeyValuePair<TimeSpan, string>> _entryValues;

        public override SubstitutionObjectType Type { get { return SubstitutionObjectType.CalendarEntry; } }

        public PrintableCalendarEntryDataContract(DateTime entryDate, List<KeyValuePair<TimeSpan, string>> entryValues, CultureInfo cultureInfo, TimeZoneInfo timeZone)
            : base(cultureInfo, timeZone)
        {
            _entryDate = entryDate;
            _cultureInfo = cultureInfo;
            _entryValues = entryValues;
        }

        [PrintingMetaData(PrintingMetaDataItem.ComponentPartA)]
        public string Day
        {
            get
            {
                // The day name comes from the culture, e.g. a Monday in fr-CA gives "lundi", which
                // ToTitleCase turns into "Lundi".
                var dayName = _cultureInfo.DateTimeFormat.GetDayName(_entryDate.DayOfWeek);
                return _cultureInfo.TextInfo.ToTitleCase(dayName);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ComponentPartB)]
        public string Date
        {
            get { return ToShortDateString(_entryDate, true); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ComponentPartC)]
        public string Values
        {
            get
            {
                var sb = new StringBuilder();
                // Tags are written with #BeginTag# and #EndTag# in place of angle brackets. One
                // star-width column is declared per entry, so two entries give two equal columns
                // and an empty list gives a grid with no columns.
                sb.Append("#BeginTag#Grid#EndTag##BeginTag#Grid.ColumnDefinitions#EndTag#");
                _entryValues.ForEach(value => sb.Append("#BeginTag#ColumnDefinition Width=\"*\" /#EndTag#"));
                sb.Append("#BeginTag#/Grid.ColumnDefinitions#EndTag#");

                int i = 0;
                foreach (var timeSpanStringKeyValuePair in _entryValues)
                {
                    // The running index puts the n-th entry in column n-1: with entries (08:00,
                    // "1") and (20:00, "2"), "1" goes to column 0 and "2" to column 1. The
                    // TimeSpan keys play no part here.
                    sb.AppendFormat("#BeginTag#TextBlock Grid.Column=\"{0}\" FontSize=\"11\" HorizontalAlignment=\"Center\"#EndTag#{1}#BeginTag#/TextBlock#EndTag#", i, timeSpanStringKeyValuePair.Value);
                    i++;
                }

                sb.Append("#BeginTag#/Grid#EndTag#");
                return sb.ToString();
            }
        }

        #region Logic

        /// <summary>
        /// The time of day is dropped here, so an entry made at 14:30 on a date reads back as
        /// midnight of that date.
        /// </summary>
        public DateTime EntryDate { get { return _entryDate.Date; } }
        public List<KeyValuePair<TimeSpan, string>> EntryValues { get { return _entryValues; } }

        public string GetQtyForTime(TimeSpan time)
        {
            // With duplicate keys the first matching entry wins. A time with no entry yields an
            // empty string rather than null.
            if (_entryValues.Any(i => i.Key == time))
            {
                return _entryValues.First(i => i.Key == time).Value;
            }

            return String.Empty;
        }

        #endregion
    }
}

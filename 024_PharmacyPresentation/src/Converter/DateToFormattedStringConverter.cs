using System;
using System.Windows.Data;
using System.Globalization;
using WPFLocalizeExtension.Engine;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Formats a date relative to today; the format strings come from localized resources, so each
    /// culture can use its own pattern.
    /// </summary>
    [ValueConversion(typeof(DateTime), typeof(String))]
    public class DateToFormattedStringConverter : IValueConverter
    {
        #region Properties

        /// <summary>
        /// Replaces DateTime.Now as the reference day when set, so output can be fixed for a known
        /// day.
        /// </summary>
        public DateTime? RelativeNow { get; set; }

        #endregion

        /// <summary>
        /// Convert DateTime value into a formatted string
        /// </summary>
        /// <param name="value">DateTime value</param>
        /// <param name="targetType">not supported</param>
        /// <param name="parameter">
        /// optional format type can be passed as param. Set to ExpiryDate to format the specific format
        /// </param>
        /// <param name="culture">the Culture information to be used by the converter</param>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var cultureInfo = LocalizeDictionary.Instance.Culture;
            if (value is DateTime == false)
                return string.Empty;

            var date = (DateTime)value;
            var formatName = DetermineFormatName(date, parameter);

            try
            {
                // With no format name found the culture's default date and time format is used.
                return formatName != null
                       ? date.ToString(this.LookupFormat(LocalizeDictionary.Instance.Culture, formatName), cultureInfo)
                       : date.ToString(cultureInfo);
            }
            catch (FormatException)
            {
                return date.ToString(cultureInfo);
            }

        }
        #region Handling Defaults & Delegation

        /// <summary>
        /// A missing resource key returns null here, and ToString then uses the general format.
        /// </summary>
        protected virtual string LookupFormat(CultureInfo i, string name)
        {
            return LocalizeDictionary.Instance.GetLocalizedObject("Pharmacy.Presentation", "ConvertersLocalization", name, i) as string;
        }

        /// <summary>
        /// Determines the name of the format to use for the date
        /// </summary>
        /// <returns>String</returns>
        private string DetermineFormatName(DateTime date, object formatType)
        {
            string formatName = null;
            var today = RelativeNow ?? DateTime.Now;
            // Only calendar days are compared, so 23:59 yesterday against 00:01 today is one day
            // apart.
            var offsetInDays = (today.Date - date.Date);

            // A string parameter selects a fixed format; an unknown string leaves the name null.
            if (formatType is string)
            {
                var type = formatType as string;
                if (type.Equals("ExpiryDate"))
                {
                    formatName = "ExpiredDataFormat";
                }
                else if (type.Equals("EffectiveDate"))
                {
                    formatName = "EffectiveDateFormat";
                }
            }
            else
            {
                if (offsetInDays.Days == 0)
                {
                    formatName = "DateTodayFormat";
                }
                else if (offsetInDays.Days == 1)
                {
                    formatName = "DateYesterdayFormat";
                }
                else if (offsetInDays.Days < 6)
                {
                    formatName = "DateFiveDayFormat";
                }
                else if (offsetInDays.Days > 5 && date.Year == today.Year)
                {
                    formatName = "DateMonthFormat";
                }
                else if (date.Year < today.Year)
                {
                    formatName = "DateYearFormat";
                }
            }
            return formatName;
        }

        #endregion

        #region Methods
        /// <summary>
        ///  Convert back not supported, Nothing Implement
        /// </summary>
        /// <param name="value">Not supported</param>
        /// <param name="targetType">Not supported</param>
        /// <param name="parameter">Not supported</param>
        /// <param name="culture">Not supported</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            throw new NotImplementedException();

        }

        #endregion
    }
}

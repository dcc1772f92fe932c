/*
 * Places a bound string between a localized prefix and a literal postfix, and strips both again on
 * the way back. The prefix is a resource key looked up in WPFLocalizeExtension's dictionary for
 * the configured assembly and dictionary names. The lookup uses the dictionary's current culture,
 * not the culture argument passed to the converter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using WPFLocalizeExtension.Engine;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    [ValueConversion(typeof (string), typeof (string))]
    public class StringAppendConverter : IValueConverter
    {
        private readonly string _assemblyName = "Pharmacy.Presentation.Module.Communications";
        private readonly string _dictionaryName = "ConvertersLocalization";

        public StringAppendConverter()
        {
        }

        /// <summary>
        /// Overrides the default assembly and dictionary names used for the prefix lookup.
        /// </summary>
        public StringAppendConverter(string assemblyName, string dictionaryName)
        {
            _assemblyName = assemblyName;
            _dictionaryName = dictionaryName;
        }

        public string Prefix { get; set; }
        public string Postfix { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no prefix key set, Convert returns null whatever the value is.
            if (Prefix == null)
            {
                return null;
            }

            // A lookup that does not yield a string gives null, which concatenates as empty text.
            var localized =
                LocalizeDictionary.Instance.GetLocalizedObject(_assemblyName, _dictionaryName, Prefix,
                                                               LocalizeDictionary.Instance.Culture) as string;

            var text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return localized + Postfix;
            }

            // Example: with a prefix resolving to "To: ", a value of "abc" and a Postfix of ";",
            // the result is "To: abc;".
            return localized + text + Postfix;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var localized = string.Empty;
            if (Prefix != null)
            {
                localized =
                    LocalizeDictionary.Instance.GetLocalizedObject(_assemblyName, _dictionaryName, Prefix,
                                                                   LocalizeDictionary.Instance.Culture) as string;
            }

            var text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // Replace removes every occurrence wherever it appears, not only at the ends. With the
            // example above, "To: abc;" comes back as "abc".
            text = string.IsNullOrEmpty(localized) ? text : text.Replace(localized, string.Empty);
            text = string.IsNullOrEmpty(Postfix) ? text : text.Replace(Postfix, string.Empty);
            return text;
        }
    }
}

/*
 * Multi-binding converter that shows a configurable "me" text when the first bound value, a
 * name-and-address string, matches the current user's address supplied as the second value.
 * Otherwise it delegates to NameAddressToNameConverter. A null values array, or a first value that
 * is null or not a string, gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.Presentation.Module.Communications.Utils;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    public class NameAddressToMeOrNameConverter : IMultiValueConverter
    {
        public string MeText { get; set; }

        #region IValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // MeText defaults to "me" on the first conversion if none was set in XAML, and the
            // default is stored back on the property.
            MeText = MeText ?? "me";

            if (values == null)
            {
                return string.Empty;
            }

            var toFull = values[0];

            if (toFull == null)
            {
                return string.Empty;
            }

            var toFullString = toFull as string;

            if (toFullString == null)
            {
                return string.Empty;
            }

            var currentUserEmailAddress = values[1] as string;

            // Without a current user address no comparison is possible, so the value goes straight
            // to the name converter.
            if (string.IsNullOrEmpty(currentUserEmailAddress))
            {
                return nameAddressToNameConverter.Convert(values[0], targetType, parameter, culture);
            }

            // The match is decided by EmailUtils.SameEmailAddress; only a match replaces the name
            // with MeText.
            if (EmailUtils.SameEmailAddress(toFullString, currentUserEmailAddress))
            {
                return MeText;
            }

            return nameAddressToNameConverter.Convert(toFullString, targetType, parameter, culture);
        }

        private readonly NameAddressToNameConverter nameAddressToNameConverter = new NameAddressToNameConverter();

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

    }
}

using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts dispensing options (and the other enum values shown beside them) to localized labels.
    /// </summary>
    public class DispensingOptionConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// The text comes from the resources named by the enum's EnumResource attribute, in the
        /// given culture (the UI culture when none).
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumValue = value as System.Enum;

            return enumValue == null ? null : EnumHelper.GetLocalizedText(enumValue, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(StandardDispensingOption))
            {
                return EnumHelper<StandardDispensingOption>.GetEnumByLocalizedText((string)value, culture);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        #endregion
    }
}

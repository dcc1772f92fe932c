using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts consent methods to their localized labels and back.
    /// </summary>
    public class PatientConsentMethodConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumValue = value as System.Enum;

            return enumValue == null ? null : EnumHelper.GetLocalizedText(enumValue, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(ConsentFormMethod))
            {
                return EnumHelper<ConsentFormMethod>.GetEnumByLocalizedText((string)value, culture);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        public static string GetLocalizeText(ConsentFormMethod type)
        {
            return EnumHelper<ConsentFormMethod>.GetLocalizedText(type);
        }

        #endregion
    }
}

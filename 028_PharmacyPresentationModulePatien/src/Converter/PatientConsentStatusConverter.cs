using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts consent statuses to their localized labels and back.
    /// </summary>
    public class PatientConsentStatusConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumValue = value as System.Enum;

            return enumValue == null ? null : EnumHelper.GetLocalizedText(enumValue, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(PatientConsentStatus))
            {
                return EnumHelper<PatientConsentStatus>.GetEnumByLocalizedText((string)value, culture);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        public static string GetLocalizeText(PatientConsentStatus type)
        {
            return EnumHelper<PatientConsentStatus>.GetLocalizedText(type);
        }

        #endregion
    }
}

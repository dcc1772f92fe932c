/*
 * Converts serum creatinine unit values to localized text and back. Display goes through
 * GetLocalizeText, which maps each unit to its resource string. The reverse path rejects empty
 * text in GetEnumValue, then matches the text against the same resource strings in
 * GetLocalizeEnum. As a result, only text produced by the forward conversion round-trips.
 */
using Pharmacy.DataContract.Patient;
using Ressource = Pharmacy.DataContract.Ressource.Patient;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    public class SerumCreatinineUnitTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed to the enum, so null throws.
            return GetLocalizeText((SerumCreatinineUnitType) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only enum and string targets are handled; any other target type, including null, throws.
            if (targetType == typeof (SerumCreatinineUnitType) || targetType == typeof (string)) return GetEnumValue((string) value);
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", null != targetType ? targetType.ToString() : "null"));
        }

        #region Static methods

        /// <summary>
        /// Empty text is rejected here. Null is not rejected and reaches GetLocalizeEnum, which
        /// throws with "null" in the message.
        /// </summary>
        public static SerumCreatinineUnitType GetEnumValue(string type)
        {
            if (type == string.Empty) throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", type));

            return GetLocalizeEnum(type);
        }

        /// <summary>
        /// Units not listed display as an empty string, which GetEnumValue would then refuse to
        /// convert back.
        /// </summary>
        public static string GetLocalizeText(SerumCreatinineUnitType type)
        {
            switch (type)
            {
                case SerumCreatinineUnitType.McMolPerL:
                    return Ressource.SerumCreatinineUnitType.McMolPerL;
                case SerumCreatinineUnitType.MgPer100Ml:
                    return Ressource.SerumCreatinineUnitType.MgPer100Ml;
                default:
                    return string.Empty;
            }
        }

        public static SerumCreatinineUnitType GetLocalizeEnum(string type)
        {
            // The comparison is ordinal and case-sensitive, so text that differs from the resource
            // in case or spacing falls through to the exception.
            if (type == Ressource.SerumCreatinineUnitType.McMolPerL) return SerumCreatinineUnitType.McMolPerL;
            if (type == Ressource.SerumCreatinineUnitType.MgPer100Ml) return SerumCreatinineUnitType.MgPer100Ml;

            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", type ?? "null"));
        }

        #endregion
    }
}

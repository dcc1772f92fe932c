/*
 * Maps DispensingOptionType values to localized Global resource text and parses that text back,
 * either as a WPF value converter or through its static helpers. ConvertBack and GetEnumValue feed
 * string input into GetLocalizeEnum, which matches it against the same resource strings that
 * GetLocalizeText returns.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Converter
{
    public class DispensingOptionTypeConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a null or non-enum value throws.
            return GetLocalizeText((DispensingOptionType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(DispensingOptionType) || targetType == typeof(string))
            {
                // An enum is returned even when string is the requested target type.
                return GetEnumValue((string)value);
            }

            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        public static DispensingOptionType GetEnumValue(string type)
        {
            // Only the exact empty string short-circuits; a null string throws on type.Equals in
            // GetLocalizeEnum.
            if (type == string.Empty) return DispensingOptionType.Undefined;
            return GetLocalizeEnum(type);
        }

        /// <summary>
        /// Undefined has its own resource text here, and values outside the enum give an empty
        /// string rather than null.
        /// </summary>
        public static string GetLocalizeText(DispensingOptionType type)
        {
            switch (type)
            {
                case DispensingOptionType.SpecialCondition:
                    return Resources.Global.DispensingOptionTypeSpecialCondition;
                case DispensingOptionType.SubstitutionMethod:
                    return Resources.Global.DispensingOptionTypeSubstitutionMethod;
                case DispensingOptionType.PackagingMethod:
                    return Resources.Global.DispensingOptionTypePackagingMethod;
                case DispensingOptionType.Undefined:
                    return Resources.Global.DispensingOptionTypeUndefined;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Undefined's text has no explicit check but still falls through to Undefined. Every text
        /// GetLocalizeText returns therefore round-trips, provided the four resource texts differ.
        /// </summary>
        public static DispensingOptionType GetLocalizeEnum(string type)
        {
            if (type.Equals(Resources.Global.DispensingOptionTypeSpecialCondition)) return DispensingOptionType.SpecialCondition;
            if (type.Equals(Resources.Global.DispensingOptionTypeSubstitutionMethod)) return DispensingOptionType.SubstitutionMethod;
            if (type.Equals(Resources.Global.DispensingOptionTypePackagingMethod)) return DispensingOptionType.PackagingMethod;
            return DispensingOptionType.Undefined;
        }

        #endregion
    }
}

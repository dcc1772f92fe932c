/*
 * Maps ReporterType values to display text and back for WPF bindings. The texts come from
 * ReporterTypeStr, an alias that keeps the resource type apart from the ReporterType values of the
 * same name. ConvertBack goes through GetEnumValue, which turns empty text into Undefined. It then
 * calls GetLocalizeEnum, which checks the text against the same three strings and falls back to
 * Undefined.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.DataContract.Patient;
using ReporterTypeStr = Pharmacy.DataContract.Ressource.Patient.ReporterType;

namespace Pharmacy.Presentation.Converter
{
    public class ReporterTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing a null value throws NullReferenceException, and the parameter and culture
            // arguments are ignored.
            return GetLocalizeText((ReporterType)value);
        }

        /// <summary>
        /// Proceeds only when targetType is ReporterType or string; any other target, including null, throws
        /// InvalidCastException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(ReporterType) || targetType == typeof(string))
            {
                // A null value passes this cast and GetEnumValue, then throws
                // NullReferenceException in GetLocalizeEnum.
                return GetEnumValue((string)value);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", null != targetType ? targetType.ToString() : "null"));
        }

        public static ReporterType GetEnumValue(string type)
        {
            // Only a value-equal empty string matches here; null falls through.
            if (type == string.Empty)
            {
                return ReporterType.Undefined;
            }
            return GetLocalizeEnum(type);
        }

        /// <summary>
        /// Undefined has no case here, so it returns null, as does any other unlisted value.
        /// </summary>
        public static string GetLocalizeText(ReporterType type)
        {

            switch (type)
            {
                case ReporterType.Patient:
                    return ReporterTypeStr.Patient;

                case ReporterType.HealthcareProvider:
                    return ReporterTypeStr.HealthcareProvider;

                case ReporterType.Guardian:
                    return ReporterTypeStr.Guardian;
            }
            return null;
        }

        public static ReporterType GetLocalizeEnum(string type)
        {
            // The checks are ordinal and case-sensitive, run in order, and the first match wins.
            if (type.Equals(ReporterTypeStr.Patient))
            {
                return ReporterType.Patient;
            }
            if (type.Equals(ReporterTypeStr.HealthcareProvider))
            {
                return ReporterType.HealthcareProvider;
            }
            if (type.Equals(ReporterTypeStr.Guardian))
            {
                return ReporterType.Guardian;
            }
            // Any text that matches none of the three strings becomes Undefined rather than
            // raising an error.
            return ReporterType.Undefined;
        }
    }
}

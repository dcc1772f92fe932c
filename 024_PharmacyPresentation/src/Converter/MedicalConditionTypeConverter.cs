/*
 * Maps MedicalConditionType values to localized patient resource text and back, for WPF bindings
 * or direct static calls. Convert formats the enum, and ConvertBack parses the string through
 * GetEnumValue and GetLocalizeEnum against the same resource strings.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Converter
{
    public class MedicalConditionTypeConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a null or non-enum value throws.
            return GetLocalizeText((MedicalConditionType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(MedicalConditionType) || targetType == typeof(string))
            {
                // An enum is returned even when string is the requested target type; any other
                // type throws.
                return GetEnumValue((string)value);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        public static MedicalConditionType GetEnumValue(string type)
        {
            // Only the exact empty string short-circuits; a null string throws on type.Equals in
            // GetLocalizeEnum.
            if (type == string.Empty) return MedicalConditionType.Undefined;
            return GetLocalizeEnum(type);
        }

        /// <summary>
        /// Undefined has its own resource text, and values outside the enum give an empty string.
        /// </summary>
        public static string GetLocalizeText(MedicalConditionType type)
        {
            switch (type)
            {
                case MedicalConditionType.Acute:
                    return Pharmacy.DataContract.Ressource.Patient.MedicalConditionType.Acute;
                case MedicalConditionType.Chronic:
                    return Pharmacy.DataContract.Ressource.Patient.MedicalConditionType.Chronic;
                case MedicalConditionType.Undefined:
                    return Pharmacy.DataContract.Ressource.Patient.MedicalConditionType.Undefined;
                case MedicalConditionType.NoKnownMedicalConditions:
                    return Pharmacy.DataContract.Ressource.Patient.MedicalConditionType.NoKnownMedicalConditions;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Undefined's text and any unmatched text fall through to Undefined. If two resource texts
        /// coincide, the earlier check decides, e.g. Acute before Chronic.
        /// </summary>
        public static MedicalConditionType GetLocalizeEnum(string type)
        {
            if (type.Equals(Pharmacy.DataContract.Ressource.Patient.MedicalConditionType.Acute)) return MedicalConditionType.Acute;
            if (type.Equals(Pharmacy.DataContract.Ressource.Patient.MedicalConditionType.Chronic)) return MedicalConditionType.Chronic;
            if (type.Equals(Pharmacy.DataContract.Ressource.Patient.MedicalConditionType.NoKnownMedicalConditions)) return MedicalConditionType.NoKnownMedicalConditions;
            return MedicalConditionType.Undefined;
        }

        #endregion
    }
}

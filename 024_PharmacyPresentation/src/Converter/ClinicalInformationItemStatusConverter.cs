/*
 * Converts ClinicalInformationItemStatus between the enum, a boolean where true means Inactive,
 * and localized display text, for WPF bindings. Convert picks its output from targetType, unless
 * the parameter is "FromString", in which case the bound value is an enum member name that becomes
 * a boolean. ConvertBack accepts either a bool or a member name. The static helpers do all the
 * mapping and can also be called without a binding.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Converter
{
    public class ClinicalInformationItemStatusConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // In this Method, the Parameter is used as a secondary target type. FromString specify that
            // the value is not a Enum but a string who must be convert to boolean.
            if (parameter != null && parameter.ToString() == "FromString")
            {
                // The value is cast to string, so a non-string value throws InvalidCastException.
                // An empty string becomes Undefined and then false, and null makes Enum.Parse
                // throw.
                return GetBooleanValue(GetEnumValue((string)value));
            }
            if (targetType == typeof(bool))
            {
                // Unboxing cast: a null or non-enum value throws here.
                return GetBooleanValue((ClinicalInformationItemStatus)value);
            }
            if (targetType == typeof(string))
            {

                return GetLocalizeText((ClinicalInformationItemStatus)value);
            }
            // Any target type other than bool or string throws instead of passing the value
            // through.
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", targetType));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return GetEnumValue((bool)value);
            }
            if (value is string)
            {
                // Expects an enum member name such as "Active", not the localized text from
                // GetLocalizeText; "" yields Undefined.
                return GetEnumValue((string)value);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", targetType));
        }

        /// <summary>
        /// Undefined and out-of-range values give false, the same as Active, so false alone does
        /// not tell Active from Undefined.
        /// </summary>
        public static bool GetBooleanValue(ClinicalInformationItemStatus clinicalProblemStatus)
        {
            switch (clinicalProblemStatus)
            {
                case ClinicalInformationItemStatus.Active: return false;
                case ClinicalInformationItemStatus.Inactive: return true;
                default: return false;
            }
        }

        public static bool GetBooleanValue(string clinicalProblemStatus)
        {
            return GetBooleanValue(GetEnumValue(clinicalProblemStatus));
        }

        /// <summary>
        /// Inverse of GetBooleanValue only for Active and Inactive; it never returns Undefined.
        /// </summary>
        public static ClinicalInformationItemStatus GetEnumValue(bool bInactive)
        {
            return bInactive ? ClinicalInformationItemStatus.Inactive
                                : ClinicalInformationItemStatus.Active;
        }

        public static ClinicalInformationItemStatus GetEnumValue(string status)
        {
            // Only the exact empty string maps to Undefined; Enum.Parse is case-sensitive here and
            // throws on unknown names.
            if (status == string.Empty) return ClinicalInformationItemStatus.Undefined;
            return (ClinicalInformationItemStatus)Enum.Parse(typeof(ClinicalInformationItemStatus), status);
        }

        /// <summary>
        /// Undefined gives an empty string, while values outside the enum give null.
        /// </summary>
        public static string GetLocalizeText(ClinicalInformationItemStatus status)
        {
            switch (status)
            {
                case ClinicalInformationItemStatus.Active:
                    return Pharmacy.DataContract.Ressource.Patient.ClinicalInformationItemStatus.Active;
                case ClinicalInformationItemStatus.Inactive:
                    return Pharmacy.DataContract.Ressource.Patient.ClinicalInformationItemStatus.Inactive;
                case ClinicalInformationItemStatus.Undefined:
                    return string.Empty;
                default:
                    return null;
            }
        }

        #endregion
    }
}

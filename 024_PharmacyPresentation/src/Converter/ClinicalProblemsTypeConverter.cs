/*
 * Maps ClinicalProblemsType to localized display text in singular or plural form, and maps
 * singular text back to the enum. Convert uses the instance's own plural flag. The static
 * GetLocalizeText(type) reads the static flag instead, so its form depends on which instance was
 * constructed last. Parsing compares only against the singular Enum resource strings, so plural
 * text from a plural instance converts back to Undefined unless it equals a singular string.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.Presentation.Converter
{
    public class ClinicalProblemsTypeConverter : IValueConverter
    {
        /// <summary>
        /// Static, so every constructor call resets the plural setting used by
        /// the static GetLocalizeText; the last constructed instance wins.
        /// </summary>
        private static bool _plural;

        /// <summary>
        /// Only Convert reads this, so a binding's instance keeps its own form even after later
        /// constructions change the static flag.
        /// </summary>
        private readonly bool _instancePlural;

        #region Constructor
        public ClinicalProblemsTypeConverter()
        {
            _plural = false;
            _instancePlural = false;
        }

        public ClinicalProblemsTypeConverter(bool plural)
        {
            _plural = plural;
            _instancePlural = plural;
        }
        #endregion
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a null or non-enum value throws.
            return GetLocalizeText((ClinicalProblemsType)value, _instancePlural);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An enum is returned even when string is the requested target type. Any other target
            // type throws.
            if (targetType == typeof(ClinicalProblemsType) || targetType == typeof(string))
            {
                return GetEnumValue((string)value);
            }
            // A null targetType is written as "null" so that building the message cannot itself
            // fail.
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        public static ClinicalProblemsType GetEnumValue(string type)
        {
            // Only the exact empty string short-circuits. A null string reaches GetLocalizeEnum
            // and throws on type.Equals.
            if (type == string.Empty) return ClinicalProblemsType.Undefined;
            return GetLocalizeEnum(type);
        }

        public static string GetLocalizeText(ClinicalProblemsType type)
        {
            return GetLocalizeText(type, _plural);
        }

        /// <summary>
        /// NoKnownAllergies has no plural resource, so it returns its singular text in both modes.
        /// Undefined gives "", while values outside the enum give null.
        /// </summary>
        private static string GetLocalizeText(ClinicalProblemsType type, bool plural)
        {
            switch (type)
            {
                case ClinicalProblemsType.Allergy:
                    return plural ? Resources.Global.Allergies : Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.Allergy;
                case ClinicalProblemsType.IntoleranceToProduct:
                    return plural ? Resources.Global.IntolerancesToProduct : Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.IntoleranceToProduct;
                case ClinicalProblemsType.IneffectiveDrug:
                    return plural ? Resources.Global.IneffectiveDrugs : Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.IneffectiveDrug;
                case ClinicalProblemsType.ProductToAvoid:
                    return plural ? Resources.Global.ProductsToAvoid : Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.ProductToAvoid;
                case ClinicalProblemsType.ProductClassToAvoid:
                    return plural ? Resources.Global.ProductClassesToAvoid : Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.ProductClassToAvoid;
                case ClinicalProblemsType.NoKnownAllergies:
                    return Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.NoKnownAllergies;
                case ClinicalProblemsType.AdverseReaction:
                    return plural ? Resources.Global.AdverseReactions : Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.AdverseReaction;
                case ClinicalProblemsType.Undefined:
                    return "";
                default:
                    return null;
            }
        }

        /// <summary>
        /// string.Equals is ordinal and case-sensitive and is checked against the current resource
        /// text. Anything unmatched, including plural text, falls through to Undefined; if two
        /// resource texts were equal, the earlier check would win.
        /// </summary>
        public static ClinicalProblemsType GetLocalizeEnum(string type)
        {
            if(type.Equals(Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.Allergy)) return ClinicalProblemsType.Allergy;
            if (type.Equals(Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.IntoleranceToProduct)) return ClinicalProblemsType.IntoleranceToProduct;
            if (type.Equals(Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.IneffectiveDrug)) return ClinicalProblemsType.IneffectiveDrug;
            if (type.Equals(Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.ProductToAvoid)) return ClinicalProblemsType.ProductToAvoid;
            if (type.Equals(Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.ProductClassToAvoid)) return ClinicalProblemsType.ProductClassToAvoid;
            if (type.Equals(Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.NoKnownAllergies)) return ClinicalProblemsType.NoKnownAllergies;
            if (type.Equals(Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType.AdverseReaction)) return ClinicalProblemsType.AdverseReaction;
            return ClinicalProblemsType.Undefined;
        }
        #endregion
    }
}

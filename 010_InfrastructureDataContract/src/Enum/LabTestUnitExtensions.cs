/*
 * Provides localized unit labels. None and PositiveNegative get an empty label, and graphs show
 * FootInch as inches.
 */
using Infrastructure.DataContract.Helper;
using System.Globalization;

namespace Infrastructure.DataContract.Enum
{
    public static class LabTestUnitExtensions
    {
        public static string GetLocalizedTextExclusion(this LabTestUnit enumValue, CultureInfo culture = null)
        {
            if (enumValue == LabTestUnit.None || enumValue == LabTestUnit.PositiveNegative)
            {
                return string.Empty;
            }
            return EnumHelper<LabTestUnit>.GetLocalizedText(enumValue, culture);
        }

        public static string GetLocalizedTextForGraph(this LabTestUnit enumValue, CultureInfo culture = null)
        {
            if (enumValue == LabTestUnit.None || enumValue == LabTestUnit.PositiveNegative)
            {
                return string.Empty;
            }
            // On graphs, FootInch takes the Inch text instead of its own.
            if (enumValue == LabTestUnit.FootInch)
            {
                return EnumHelper<LabTestUnit>.GetLocalizedText(LabTestUnit.Inch, culture);
            }

            return EnumHelper<LabTestUnit>.GetLocalizedText(enumValue, culture);
        }

        /// <summary>
        /// Only PositiveNegative rejects a reference value; every other unit, None included, allows
        /// one.
        /// </summary>
        public static bool CanAddReferenceValue(this LabTestUnit enumValue)
        {
            return enumValue != LabTestUnit.PositiveNegative;
        }
    }
}

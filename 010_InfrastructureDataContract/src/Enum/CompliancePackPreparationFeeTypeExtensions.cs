/*
 * Looks up the sentence-form text for a preparation fee type in the CompliancePackFeeDataContract
 * resources, using the given culture or else the current UI culture.
 */
using Infrastructure.DataContract.Resources.Common;
using System.Globalization;

namespace Infrastructure.DataContract.Enum
{
    public static class CompliancePackPreparationFeeTypeExtensions
    {
        public static string GetLocalizedTextForSentence(this CompliancePackPreparationFeeType enumValue, CultureInfo cultureInfo = null)
        {
            var culture = cultureInfo ?? CultureInfo.CurrentUICulture;

            switch (enumValue)
            {
                case CompliancePackPreparationFeeType.ByDispense:
                    // The resource key is the member name plus "_Sentence", e.g.
                    // "ByWeek_Sentence", so renaming a member breaks the lookup. Unlisted values
                    // give an empty string.
                    return CompliancePackFeeDataContract.ResourceManager.GetString(nameof(CompliancePackPreparationFeeType.ByDispense) + "_Sentence", culture);
                case CompliancePackPreparationFeeType.ByWeek:
                    return CompliancePackFeeDataContract.ResourceManager.GetString(nameof(CompliancePackPreparationFeeType.ByWeek) + "_Sentence", culture);
                default:
                    return string.Empty;
            }
        }
    }
}
